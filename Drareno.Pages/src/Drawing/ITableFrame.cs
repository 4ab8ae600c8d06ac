/*
 * Declares a frame that holds a table and can add rows and columns to it.
 */
using Drareno.Collections;

namespace Drareno.Drawing
{
    public interface ITableFrame : IFrame, IPageRef
    {
        Table Table { get; }
        Row AddRow(float height);
        Column AddColumn(float width);
    }
}

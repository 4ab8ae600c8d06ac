/*
 * Declares frame operations by path: define, use and remove a frame, then set its clipping,
 * border, background, box, padding, spacing, shadow, alignment and field properties.
 */
namespace Drareno.Services.Plotting
{
    public interface IFrameHandler
    {
        void UseFrame(string path);
        void DfnFrame(string path);
        void RemoveFrame(string path);

        void SetClip(string path, bool clip);
        void SetBorder(string path, string pen, string style, float rad);
        void SetBackground(string path, string brush);
        /// <summary>
        /// SetBox takes a rotation phi along with the position and size.
        /// </summary>
        void SetBox(string path, float x, float y, float w, float h, float phi);
        void SetPadd(string path, float x, float y);
        /// <summary>
        /// The sides come in the order left, right, top, bottom, not clockwise.
        /// </summary>
        void SetSpace(string path, float left, float right, float top, float bottom);
        void SetShadow(string path, float offset);
        void SetAlign(string path, int align);
        void SetTextFldProp(string path, string font, float fontSize, string color,
            string style);
        /// <summary>
        /// Field properties are split by kind: text, number and image.
        /// </summary>
        void SetNumFldProp(string path, int style, int digits, string unit);
        void SetImgFldProp(string path, int imAlign, float imScale);
    }
}

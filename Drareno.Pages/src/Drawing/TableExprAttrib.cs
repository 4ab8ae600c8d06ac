/*
 * Number attribute whose value aggregates the row or column of the table item it is bound to. Init
 * takes the table item from the context. Scope chooses between GetRow and GetColumn, and Operation
 * picks the TableExprOp that evaluates that collection. The _evaluating flag catches an expression
 * that reaches itself again: the inner call logs a warning and returns NaN instead of recursing.
 * Sum over Column counts as empty, and Set and the copy constructor fall back to it when given no
 * TableExprAttrib.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Drareno.Util;
using Drareno.Xml;
using Drareno.Collections;

namespace Drareno.Drawing
{
	public class TableExprAttrib: NumberAttribBase
	{
	  TableItem _item;
	  
	  TableExprOperation _operation;
	  TableExprScope _scope;	

	  /// <summary>
	  /// True only while GetValue is evaluating, so a re-entrant call can be detected.
	  /// </summary>
	  bool _evaluating = false;

	  public TableExprAttrib() 
	  {	
	  }

	  public TableExprAttrib(TableExprAttrib attrib) : base(attrib)
	  {
            this.SetAttrib(attrib);
	  }

	  public override void Dispose()
	  {
	    _item = null;

	    base.Dispose();
	  }

	  [Category("Expression")]
	  public TableExprOperation Operation
	  {
	    get { return _operation; }
	    set { _operation = value; }
	  }

	  [Category("Expression")]
	  public TableExprScope Scope
	  {
	    get { return _scope; }
	    set { _scope = value; }
	  }

	  public override bool IsEmpty
	  {
		get
		{
		  return(base.IsEmpty && (_operation == TableExprOperation.Sum) &&
			 (_scope == TableExprScope.Column));
		}
	  }

	  void SetAttrib(TableExprAttrib attr)
	  {
		if(attr != null)
		{
		  Scope = attr.Scope;
		  Operation = attr.Operation;
		}
		else
		{
		  Scope     = TableExprScope.Column;
		  Operation = TableExprOperation.Sum;
		}
	  }

	  public override void Set(object orig)
	  {
		base.Set(orig);

	    this.SetAttrib(orig as TableExprAttrib);
	  }

	  public override void Init(object context)
	  {
		// A context that is not a TableItem clears the binding, after which GetValue returns NaN.
		_item = (context as TableItem);
	  }

	  public override Object Copy()
	  {
		// The new instance does not share _item, so it stays unbound until Init is called on it.
		return new TableExprAttrib(this);
	  }

	  public override string FormatText(DrawContext dc)
	  {
	    TextFormatParser p = new TableExprAttribFormatParser(dc, this);
		  
		return p.Format(Text);
	  }

	  public override double GetValue(object context)
	  {
	    double d = Double.NaN;

	    if(!_evaluating)
	    {
	      _evaluating = true;
            
          if (_item != null)
            {
              // Row scope aggregates the item's row; any other scope uses its column.
              ICollection elts = (_scope == TableExprScope.Row) ?
                _item.GetRow() : _item.GetColumn();

              TableExprOp op = TableExprOp.Create(_operation);
              if (op != null)
              {
                d = op.Evaluate(this, elts, context);
              }
            }

          _evaluating = false;
        }
	    else
	    {
	      Drareno.Services.Logger.LogWarning(this, "GetValue", "Recursive expression");
	    }	  
                
	    return d;
	  }
	} 
}

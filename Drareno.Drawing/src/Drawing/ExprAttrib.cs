/*
 * Holds a numeric attribute defined by an expression string, with a cached result. The expression
 * lives in a StringRef that is also exposed as the alias value. GetValue returns the cached result
 * or parses the expression against the alias root from the draw context, while Evaluate parses and
 * stores it. A flag stops a parse on an instance from re-entering itself.
 */
using System.ComponentModel;
using Drareno.Alias;
using Drareno.Services;

namespace Drareno.Drawing {
	/// <summary>
	/// Zusammenfassung für ExprAttrib.
	/// </summary>
	public class ExprAttrib : NumberAttribBase, IEvalAliasLeaf {
	
		// -----------------------------------------
		// ---------------- Fields -----------------
		// -----------------------------------------
		private StringRef		_expr = new StringRef();
		/// <summary>
		/// NaN marks "not yet evaluated"; IsEvaluated tests exactly this.
		/// </summary>
		private double			_eval = double.NaN;
		/// <summary>
		/// Set while this instance is parsing; a nested GetValue or Evaluate on the same instance
		/// in that time does not parse.
		/// </summary>
		private bool			_evaluating = false;
	
		// -----------------------------------------
		// ---------------- C-TORS -----------------
		// -----------------------------------------

		
		public ExprAttrib () {
			Init();
			Clear();
		
		}
		
		public ExprAttrib (string e) {
			Init();
			Clear();
			Expression = e;
		}

		
		public ExprAttrib (ExprAttrib attrib)
		: base(attrib) {
			// Init gives the copy its own StringRef, so the two do not share one; SetAttrib then
			// also copies the cached result.
			Init();
			SetAttrib(attrib);
		}
		
		
		// -----------------------------------------
		// ------------- Exceptions ----------------
		// -----------------------------------------


		private void Init () {																	
			_expr = new StringRef();
		}
		
		
		internal double Value {
			get {
				return _eval;
			}	
			set {
				_eval = value;
			}	
		}

 		// -----------------------------------------
		// --------------- Accessors ---------------
		// -----------------------------------------


		[Category("Content")]
		public string Expression {
			get {
				return _expr.Text;
			}	
			set {
				_expr.Text = value;
			}	
		}

		/// <summary>
		/// The getter hands out the StringRef object itself, so holders see later changes; the
		/// setter passes a non-StringRef value to Set as null.
		/// </summary>
		public override object AliasValue {
			get {
				return _expr;
			}
			set {
				_expr.Set(value as StringRef);
			}
		}

		[Category("Content")]
		public bool IsEvaluated {
			get {
				return !double.IsNaN(_eval);
			}	
		}
		
		public override bool IsEmpty {
			get {
				// Empty only when the base is empty, the expression is null or blank and no result
				// is cached.
				return	base.IsEmpty &&
						(_expr.Text == null
						|| _expr.Text.Length < 1)
						&& !IsEvaluated;
			}	
		}


		// ------------------------------------------
		// ---------------- Set stuff ---------------
		// ------------------------------------------


		private void Clear () {														
			_eval = double.NaN;			
			Expression = "";
		}


		private void SetAttrib (ExprAttrib attr) {														
			if (attr != null) {
				Expression = attr.Expression;
				Value = attr.Value;
			} else {
				Clear();
			}
		}

		
		public override void Set (object orig) {														
			base.Set(orig);
			SetAttrib(orig as ExprAttrib);
		}
		
		
		// ------------------------------------------
		// -------------- Interface IMPL ------------
		// ------------------------------------------

		public override object Copy () {														
			return new ExprAttrib(this);
		}

		public override string FormatText (DrawContext dc) {
			return (new ExprFormatParser(dc, this)).Format(Text);
		}	

		/// <summary>
		/// Parses with the alias under "Root.Alias" (none unless the context is a DrawContext) and
		/// does not cache, so each call parses again until Evaluate stores a result. A call made
		/// during this instance's own parse logs a warning and returns NaN.
		/// </summary>
		public override double GetValue (object context) {
			double val = double.NaN;
			if (IsEvaluated) {
				val = _eval;
			} else if (!_evaluating) {
				_evaluating = true;
				DrawContext dc = context as DrawContext;
				IAlias alias = null;
				if (dc != null) {
					alias = dc["Root.Alias"] as IAlias;
				}
				val = ExprParser.Parse(Expression, alias, context);
				_evaluating = false;
			} else {
				Logger.LogWarning(this, "GetValue", "Recursive expression");
			}
			return val;
		}

		/// <summary>
		/// Unlike GetValue this stores the result, so later GetValue calls skip parsing. A NaN
		/// result leaves the attribute unevaluated.
		/// </summary>
		public void Evaluate (IAlias root, object context) {
			if (!IsEvaluated && !_evaluating) {
				_evaluating = true;
				_eval = ExprParser.Parse(Expression, root, context);
				_evaluating = false;
			}
		}
	}
}

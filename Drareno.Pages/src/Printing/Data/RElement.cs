/*
 * A report entry that owns a list of REvaluation children and can produce aliases for its fields.
 * Copying, Set, SetEvals and Clear save the Changing flag, set it, and raise OnChanged(this) only
 * if it was not already set, so nested calls report a single change at the outermost level.
 * AddEval keeps evaluations unique by Equals, replacing an equal one and keeping Parent links
 * current.
 */
using System;
using System.Collections;

using Drareno.Alias;
using Drareno.Drawing;

namespace Drareno.Printing.Data
{
	/// <summary>
	/// Summary description for RElement.
	/// </summary>
	public class RElement : REntry
	{
		#region Fields private
		private EvaluationList _evals;
		#endregion

		#region Constructors
		public RElement()
		{
			this._evals = new EvaluationList();
		}
		/// <summary>
		/// The base part is copied first; then a fresh list is filled with copies of the source's
		/// evaluations, so the two elements do not share REvaluation objects.
		/// </summary>
		public RElement(RElement elt) : base(elt)
		{
			this._evals = new EvaluationList();
			SetIntern(elt);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Retrieve list of IEvaluationCollections
		/// </summary>
		public IEvaluationCollection Evals
		{
			get { return _evals; }
		}
		/// <summary>
		/// Indicates whether no evaluations are held
		/// </summary>
		public bool EvalsEmpty
		{
			// True when the list has zero evaluations.
			get { return _evals.Count < 1; }
		}

		#endregion

		#region Overridden properties
		protected override AliasDummy NameAlias
		{
			get
			{
				return new AliasDummy("Name", @"$Name", 
					LookupToString("$_"));
			}
		}

		#endregion

		#region Methods
		public override void Sort()
		{
			_evals.Sort();
		}

		public override RData Copy()
		{
			return new RElement(this);
		}
		#endregion

		#region Methods internal
		internal void SetEvals(ICollection evals)
		{
			bool c = this.Changing;
			this.Changing = true;
			if (evals != null)
			{
				// Every element must be an REvaluation, or the foreach cast throws.
				foreach (REvaluation ev in evals)
				{
					// Evaluations already held are kept; an incoming one that equals an existing
					// one replaces it through AddEval.
					this.AddEval(new REvaluation(ev));
				}
			}
			if (!c)
			{
				this.Changing = false;
				OnChanged(this);
			}
		}
		#endregion

		#region Methods private
		private void SetIntern(RElement orig)
		{
			this.Id = orig.Id;
			this.Order = orig.Order;
			SetEvals(orig.Evals);
		}
		#endregion

		#region Interface impl
		public override void Set(object orig)
		{
			RElement elt = orig as RElement;
			if (elt != null)
			{
				bool c = this.Changing;
				this.Changing = true;
				base.Set(orig);
				SetIntern(elt);
				if (!c)
				{
					this.Changing = false;
					OnChanged(this);
				}
			}
		}
		#endregion

		#region Overridden methods
		public override void Clear()
		{
			bool c = this.Changing;
			this.Changing = true;

			base.Clear();

			// The loop runs backwards because RemoveEval shrinks the list, so counting down keeps
			// the remaining indices valid.
			for (int i = this._evals.Count - 1; i >= 0; --i)
			{
				REvaluation eval = this._evals[i];
				eval.Clear();
				this.RemoveEval(eval);
			}
			if (!c)
			{
				this.Changing = false;
				OnChanged(this);
			}
		}
		public REvaluation LookupEval(REvaluation eval)
		{
			if (eval != null)
			{
				foreach (REvaluation ev in this._evals)
				{
					// Matching uses Equals rather than reference identity, and the stored instance
					// is returned, not the argument.
					if (ev.Equals(eval))
						return ev;
				}
			}
			return null;
		}
		public void AddEval(REvaluation eval)
		{
			if (eval != null)
			{
				// For example, with [A, B] and a new B2 equal to B, B is detached and B2 is
				// appended, which gives [A, B2].
				REvaluation check = LookupEval(eval);
				if (check != null)
				{
					this._evals.Remove(check);
					check.Parent = null;
				}
				this._evals.Add(eval);
				eval.Parent = this;
				OnChanged(eval);
			}
		}
		public void RemoveEval(REvaluation eval)
		{
			// The argument only has to equal a stored evaluation; if it is null or has no match,
			// nothing is removed and no change is reported.
			REvaluation check = LookupEval(eval);
			if (check != null)
			{
				this._evals.Remove(check);
				check.Parent = null;
				OnChanged(check);
			}
		}

		public override ICollection GetAliases()
		{
			// Uses first = true and last = false, so the marker alias is MarkerId.First.
			return GetAliases(true, false);
		}

		public ICollection GetAliases(bool first, bool last)
		{
			IList list = CreateAliases();
			foreach (RField field in Fields)
			{
				// Each field becomes an alias named by its descriptor, with the key "Ele" plus the
				// descriptor; for example, "Qty" gives "EleQty".
				StringRef str = new StringRef(field.Value);
				AliasDummy ad = new AliasDummy(field.Descriptor, "Ele" + field.Descriptor, str);
				list.Add(ad);
			}

			// first and last gives Single; first only gives First; last only gives Last; neither
			// gives Section.
			MarkerId markerId = first ?
				(last ? MarkerId.Single : MarkerId.First) :
				(last ? MarkerId.Last : MarkerId.Section);

			list.Add(new AliasDummy("Marker", "Ele$CT", new MarkerRef(markerId)));

			return list;
		}
		#endregion

		public override string ToString()
		{
			return "[Element] " + Name;
		}
	}
}

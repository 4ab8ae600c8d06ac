using System;
using System.Collections;
using Drareno.Collections;

namespace Drareno.Drawing
{
	#region internals
	/// <summary>
	/// A 'Worker' class to calculate table expressions.
	/// </summary>
	internal abstract class TableExprOp
	{
		/// <summary>
		/// Short label used as the field text in the number format.
		/// </summary>
		public static string LookupId(TableExprOperation op)
		{
			switch (op)
			{
				case TableExprOperation.Sum: return "Σ";
				case TableExprOperation.Minimum: return "Min";
				case TableExprOperation.Maximum: return "Max";
				case TableExprOperation.Range: return "Max-Min";
				case TableExprOperation.Average: return "Ø";
			}
			// Any other operation shows only the table.
			return "%t"; // return table only
		}

		public static TableExprOp Create(TableExprOperation op)
		{
			switch (op)
			{
				case TableExprOperation.Sum: return new SumOp();
				case TableExprOperation.Minimum: return new MinOp();
				case TableExprOperation.Maximum: return new MaxOp();
				case TableExprOperation.Range: return new RngOp();
				case TableExprOperation.Average: return new AvgOp();
			}
			return null;
		}

		protected abstract void Init();
		protected abstract void Insert(double val);
		protected abstract double GetValue();

		/// <summary>
		/// Init resets the state so that the same instance can be evaluated again.
		/// </summary>
		public double Evaluate(TableExprAttrib source, ICollection entries, object dc)
		{
			Init(); // initialize calculation to get ready for the next result
			foreach (TableItem i in entries)
			{
				foreach (IScaledDrawable childAttr in i.Items)
				{
					// don't calculate with source!
					if (childAttr == source) { continue; }
					IEvaluable childWithId = childAttr as IEvaluable;
					if (childWithId != null)
					{
						// add the increment to the calculation
						double val = childWithId.GetValue(dc);
						Insert(val);
					}
				}
			}
			return GetValue();
		}
	}

	/// <summary>
	/// Internal class to calculate the sum of all children's values.
	/// </summary>
	internal class SumOp : TableExprOp
	{
		private double _sum;
		protected override void Init() { _sum = 0.0d; }
		protected override void Insert(double val) { _sum += val; }
		protected override double GetValue() { return _sum; }
	}

	/// <summary>
	/// Internal class to calculate the minimum of all children's values.
	/// </summary>
	internal class MinOp : TableExprOp
	{
		private double _min;
		protected override void Init() { _min = Double.MaxValue; }
		protected override void Insert(double val)
		{
			if (_min > val) { _min = val; }
		}
		protected override double GetValue()
		{
			// With no entries, the minimum stays at its start value and 0 is reported.
			return _min < Double.MaxValue ? _min : 0.0d;
		}
	}

	/// <summary>
	/// Internal class to calculate the maximum of all children's values.
	/// </summary>
	internal class MaxOp : TableExprOp
	{
		private double _max;
		protected override void Init() { _max = Double.MinValue; }
		protected override void Insert(double val)
		{
			if (_max < val) { _max = val; }
		}
		protected override double GetValue()
		{
			// With no entries, the maximum stays at its start value and 0 is reported.
			return _max > Double.MinValue ? _max : 0.0d;
		}
	}

	/// <summary>
	/// Internal class to calculate the average of all children's values.
	/// </summary>
	internal class AvgOp : TableExprOp
	{
		private int _cnt;
		private double _sum;
		protected override void Init() { _sum = 0.0d; _cnt = 0; }
		protected override void Insert(double val) { _sum += val; _cnt++; }
		protected override double GetValue()
		{
			return _cnt > 0 ? _sum / _cnt : 0.0d;
		}
	}

	/// <summary>
	/// Internal class to calculate the range of all children's values.
	/// </summary>
	internal class RngOp : TableExprOp
	{
		private double _max;
		private double _min;
		protected override void Init()
		{
			_max = Double.MinValue;
			_min = Double.MaxValue;
		}
		protected override void Insert(double val)
		{
			if (_max < val) { _max = val; }
			if (_min > val) { _min = val; }
		}
		protected override double GetValue()
		{
			// The minimum is checked as the empty marker; once any value has been inserted, the
			// maximum has been set too.
			return _min < Double.MaxValue ? _max - _min : 0.0d;
		}
	}
	#endregion

	/// <summary>
	/// Class to format a table expression attribute.
	/// </summary>
	public class TableExprAttribFormatParser : NumberFormatParser
	{
		private string _id;

		public TableExprAttribFormatParser(DrawContext dc, TableExprAttrib attrib): base(dc, attrib)
		{
			_id = TableExprOp.LookupId(attrib.Operation);
		}

		protected override string GetField()
		{
			return _id;
		}
	}
}

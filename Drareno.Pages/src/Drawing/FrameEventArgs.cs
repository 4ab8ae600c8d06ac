/*
 * Carries an op code and the frame it concerns to event handlers; both are set once in the
 * constructor and only read afterwards.
 */
using System;

using Drareno.Util;

namespace Drareno.Drawing 
{
	public class FrameEventArgs : EventArgs
	{
		private FrameEventOpCode _tag;
		private IFrame _frame;

		public FrameEventArgs(FrameEventOpCode t, IFrame f) 
		{
			_tag = t;
			_frame = f;
		}

		public FrameEventOpCode OpCode {get{return _tag;}}
		public IFrame Frame			   {get{return _frame;}}
		
		public override string ToString() 
		{
			return "[FrameEventArgs] op=" + _tag + ", frame=" + _frame;
		}
		
	}
}

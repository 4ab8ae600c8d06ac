namespace Drareno.Shapes {
	using Drareno.Util;
	using Drareno.Drawing;

	/// <summary>
	/// Helper methods for shapes.
	/// </summary>
	public class ShapeUtil {
		/// <summary>
		/// Returns a descriptive name of the shape.
		/// </summary>
		public static string GetShapeName(IShape shape) {
			return GetShapeName(shape, false);
		}
		/// <summary>
		/// Returns a descriptive name of the shape. If validFileName is set, the position is left out.
		/// </summary>
		public static string GetShapeName(IShape shape, bool validFileName) {
			// A page with a non-empty file name is named by that file alone, ahead of the frame
			// and type checks.
			if( shape is IPage && ((IPage) shape).File != null && ((IPage) shape).File.Length > 0 ) {
				return ((IPage) shape).File; // SPECIAL CASE
			} 
			if( shape is IFrame ) {
				return ((IFrame) shape).Name;
			}
			if( shape != null ) {
				if( !validFileName ) {
					// Without validFileName the position is appended, so two shapes of one type at
					// different places get distinct names.
					return shape.TypeName+"["+Strings.FormatXY(shape.X, shape.Y)+"]";
				} else {
					return shape.TypeName;
				}
			}
			
			// Only a null shape reaches this point; every non-null shape returned above.
			return "<null>";
		}
		/// <summary>
		/// Total phi is sum of all phis of all ancestors, reduced by the rotation angle
		/// a container page applies to its child page.
		/// </summary>
		public static double GetTotalPhi(IShape shape) {
			double phi=0.0;
			if (shape != null) {
				phi = shape.Phi;
				if (shape.Parent != null) {
					// Recursion climbs to the root, so the result is the sum of every Phi on the
					// path.
					phi += GetTotalPhi(shape.Parent);
					IContainerPage parent = shape.Parent as IContainerPage;
					if (parent != null) {
						// The container's rotation for this child is subtracted; a child that is
						// not a page is passed as null.
						phi-=parent.GetRotationAngle(shape as IPage);
					}
				}
			}
			return phi;
		}
		/// <summary>
		/// Totat scale is product of all scales of all ancestors.
		/// </summary>
		public static double GetTotalScale(IShape shape) {
			double scale=1.0;
			// A root shape has no container, so its total scale stays 1.0 and its own scale is
			// never used.
			if (shape != null && shape.Parent != null) {
				scale*=GetTotalScale(shape.Parent);
				IContainerPage parent = shape.Parent as IContainerPage;
				IPage child = shape as IPage;
				if (parent != null) {
					// Example: container scales 0.5 and 2 along the path give a total of 1.0.
					scale*=parent.GetScale(child);
				}
			}
			return scale;
			
		}
		private ShapeUtil() {
		}

	}
}

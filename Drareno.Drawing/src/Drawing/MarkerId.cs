/*
 * Numbers the marker shapes; several short names share a value with a long name, so either
 * spelling gives the same marker.
 */
namespace Drareno.Drawing
{
	/// <summary>
	/// Enum MarkerId
	/// </summary>
	public enum MarkerId
	{
		/// <summary>
		/// Since NoMrk and None are both 0, formatting the value may give either name, and parsing
		/// either gives 0.
		/// </summary>
		NoMrk   = 0,
		None    = 0,
		Csh     = 1,
		Crosshair=1,
		/// <summary>
		/// Unlike Csh/Crosshair or Cir/Circle, Arw (2) and Arrow (3) are separate values;
		/// Ast/Asterisk, Sec/Section and DAw/DoubleArrow likewise differ.
		/// </summary>
		Arw     = 2,
		Arrow   = 3,
		Cir     = 4,
		Circle  = 4,
		Box     = 5,
		Ast     = 6,
		Asterisk= 7,
		DoubleAsterisk=8,
		Crt     = 9,
		Caret=9,
		YLin    = 10,
		RLin    = 11,
		Sec     = 12,
		Section=13,
		Tri     = 14,
		Triangle=14,
		DoubleTriangle=15,
		DAw     = 16,
		DoubleArrow=17,
		Ring    = 18,
		Tripod  = 19,
		Cross   = 20,
		DoubleCross = 21,
		Star    = 22,
		Octagon = 23,
		Compass = 24,
		Clock   = 25,
		Flag    = 26,
		Exclamation = 27,
		Questionmark = 28,
		Plus    = 29,
		Minus   = 30,
		Smiley  = 31,
		Grumpey = 32,
		IndiffSmiley=33,
		Lightning=34,
		RefPoint =35,
		Pentagram=36,
		HorLine  =37,
		VertLine =38,
		Forward  =39,
		Backward =40,
		FastForward=41,
		FastBackward=42,
		ForwardBackward=43,
    Warning = 44,
    Info=45,
    Yield=46,
    Bomb=47,
    DoubleCurve=48,
    Single=49,
    First=50,
    Last=51,
	}// end enum MarkerId
}//end namespace Drareno.Drawing

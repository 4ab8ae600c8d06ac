/*
 * Maps a key from -1 to 1 onto a color by linear interpolation on each ARGB channel. Positive keys
 * move from Base toward Bright, and negative keys move from Base toward Dark. The difference for
 * each channel is computed once in Init and kept in fields. Every property setter and both Set
 * overloads call Init after changing a color, so GetColor always uses current differences.
 */
using System;
using System.Drawing;

namespace Drareno.Drawing {
	/// <summary>
	/// 取值范围为-1到1的颜色,等于一个颜色对应一个颜色数组
	/// </summary>
	public class ColorRange:IColorTable {
        Color _base, _bright, _dark;

        /// <summary>
        /// Bright minus Base for each channel; a value is negative when Bright has a lower channel
        /// value than Base.
        /// </summary>
        int _dbRed, _dbGreen, _dbBlue, _dbAlpha;
        /// <summary>
        /// Dark minus Base for each channel, used for negative keys.
        /// </summary>
        int _ddRed, _ddGreen, _ddBlue, _ddAlpha;

        public ColorRange() {
            Set(null);
        }

        public ColorRange(Color baseColor, Color bright, Color dark) {
            Set(baseColor, bright, dark);
        }

        public ColorRange(ColorRange range) {
            Set(range);
        }

        public Color Base {
			get{
				return _base;
			}
            set {
                _base = value;
                Init();
            }
        }

        public Color Bright {
            get {
                return _bright;
            }
            set {
                _bright =  value;
                Init();
            }
        }

        public Color Dark {
            get {
                return _dark;
            }
            set {
                _dark = value; 
                Init();
            }
        }


        /// <summary>
        /// 获取对应的颜色
        /// </summary>
        /// <param name="key">取值范围为-1到1的值,值越接近0颜色越接近Base颜色,大于0则越亮,小于0则越暗</param>
        public Color GetColor(double key) {
            // Out-of-range keys are clamped, so a key of 3 behaves like 1 and returns Bright.
            key = Math.Min(Math.Max(key , -1),1);
            int a, r, g, b;
            // A key of exactly 0 takes the dark branch with a factor of 0 and returns Base
            // unchanged.
            if (key > 0) {
                // Example: Base R is 100, Bright R is 255 and key is 0.5; the delta is 155, so 100
                // + 77.5 = 177.5, truncated to 177.
                r = (int)(_base.R + _dbRed * key);
                g = (int)(_base.G + _dbGreen * key); 
                b = (int)(_base.B + _dbBlue * key);
                a = (int)(_base.A + _dbAlpha * key);
            } else {
                key = -key;
                r = (int)(_base.R + _ddRed * key);
                g = (int)(_base.G + _ddGreen * key);
                b = (int)(_base.B + _ddBlue * key);
                a = (int)(_base.A + _ddAlpha * key);
            }

            // Each channel lies between two valid byte values, so it stays within 0 to 255 for
            // FromArgb.
            return Color.FromArgb(a, r, g, b);
        }

        private void Init() {
            _dbRed = _bright.R - _base.R;
            _dbGreen = _bright.G - _base.G;
            _dbBlue = _bright.B - _base.B;
            _dbAlpha = _bright.A - _base.A;
            _ddRed = _dark.R - _base.R;
            _ddGreen = _dark.G - _base.G;
            _ddBlue = _dark.B - _base.B;
            _ddAlpha = _dark.A - _base.A;
        }

        public void Set(ColorRange s) {
            if(s != null){
                _base = s._base;
                _bright = s._bright;
                _dark = s._dark;
            }else{
                // A null source falls back to DarkGoldenrod, White and Black.
                _base = Color.DarkGoldenrod;
                _bright = Color.White;
                _dark = Color.Black;
            }
            Init();
        }

        public void Set(Color baseColor ,Color bright ,Color dark){
            _base = baseColor;
            _bright = bright;
            _dark = dark;
            Init();
        }

        public override string ToString() {
            return "[ColorRange] " + _base.Name + ", " + _bright.Name + ", " + _dark.Name;
        }
    }
}

/*
 * Parses a path token made of an optional alias ending in ':=', an optional leading page number,
 * an optional '->' reference, and then frame names separated by '/' or '\'. The constructor runs
 * Parse once, and the getters expose the results; Frames hands out the live ArrayList rather than
 * a copy. Only a null or empty token marks the path invalid; bad frame names are logged and
 * dropped.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;  // IList, ArrayList
using System.Text;  // StringBuilder

using Drareno.Services;  // Logger

namespace Drareno.Pages 
{
  /// <summary>
  /// Represents an organized <i>FramePath</i>.
  /// </summary>
  public class FramePath 
  {
    private static char[] SEP_CHARS = {'\\', '/'};
    /// <summary>
    /// Allows only ASCII letters, digits, '_' and '$', so a word such as "3x" still passes as a
    /// frame name.
    /// </summary>
    private static Regex FRAME_NAME = new Regex(@"^[0-9a-zA-Z_\$]+$");  // May start with a decimal digit!

    public static bool IsFrameNameValid(string name) 
    {
      return ((name != null) && (name.Length > 0)
        && FRAME_NAME.Match(name).Success);
    }

    private string _token;
    private bool _valid;
    private int _nr;
    private string _alias;
    private string _ref;
    private ArrayList _frames;

    public FramePath(string token) 
    {
      _token = token;
      _valid = true;
      _nr = 0;
      _alias = null;
      _frames = new ArrayList();
      Parse(token);
    }

    public bool IsValid 
    {
      get { return _valid; }
    }
    public bool IsRoot 
    {
      // A single frame counts as root only if it equals PageBase.PageName.
      get { return (_frames.Count == 0) || ((_frames.Count == 1) && ((string) _frames[0] == PageBase.PageName)); }
    }
    public bool IsReference 
    {
      get { return (_ref != null); }
    }
    public int PageNr {
      get { return _nr; }
    }
    public string Alias 
    {
      get { return _alias; }
    }
    public string Reference 
    {
      get { return _ref; }
    }
    public IList Frames 
    {
      get { return _frames; }
    }
    public string Token 
    {
      get { return (_token); }
    }

    private void Parse(string token) 
    {
      if ((token == null) || (token.Length == 0))
      {
        _valid = false;
        return;
      }
      // Check for 'Alias :=' introduction
      int index = token.IndexOf(":=");
      // For "A:=2/->x/top", the alias is "A" and parsing continues on "2/->x/top".
      if (index >= 0) 
      { // Extract Alias
        _alias = token.Substring(0, index);
        token = token.Substring(index + 2);
      }
      // For "2/->x/top", this gives ["2","->x","top"], so the page number is 2, the reference is
      // "x" and the frames are ["top"]; a leading separator yields an empty first word.
      string[] words = token.Split(SEP_CHARS);
      int i = 1;
      // Page Number
      if (words[0].Length > 0) 
      {
        if (Char.IsNumber(words[0][0])) 
        {
          try 
          {
            _nr = int.Parse(words[0], System.Globalization.NumberStyles.Integer);
          } catch (Exception) 
          {
            Logger.LogWarning(this, "Parse", "Unable to parse Page Number: '" + words[0] + "'");
            // Falling back to index 0 makes the unparsable first word a frame candidate, so "3x/a"
            // gives the frames ["3x","a"].
            i = 0;  //!! Needed
          }
        } else 
        {
          // With no page number, the first word is itself checked as a reference or a frame, so
          // "main/sub" gives the frames ["main","sub"].
          i = 0;  //!! Needed
        }
      } else 
      { // Root Frame
        i = 1;
      }
      // Page Reference
      if ((i < words.Length) && words[i].StartsWith("->"))
      {
        _ref = words[i].Substring(2);
        i++;
      }
      // Frames
      for (; i < words.Length; i++)
      {
        string s = words[i];
        if (s != null) 
        {
          if (IsFrameNameValid(s)) 
          {
            _frames.Add(s);
          } else 
          {
            Logger.LogWarning(this, "Parse", "Invalid Frame Name: '" + s + "'");
          }
        }
      }
    }
    
    public override string ToString() 
    {
      var sb = new StringBuilder(128);
      // The output has the form "[Path] Valid, alias='A', #2, ref='x', frames='top'/'left'".
      sb.Append("[Path] ");
      sb.Append(_valid ? "Valid" : "Invalid");
      if (_alias != null) 
      {
        sb.Append(", alias='"); 
        sb.Append(_alias); 
        sb.Append('\'');
      }
      sb.Append(", #");
      sb.Append(_nr); 
      if (_ref != null) 
      {
        sb.Append(", ref='"); 
        sb.Append(_ref);
        sb.Append('\'');
      }
      sb.Append(", frames=");
      var first = true;
      foreach (string s2 in _frames) 
      {
        if (! first) sb.Append('/');
        first = false;
        sb.Append('\'');
        sb.Append(s2);
        sb.Append('\'');
      }
      return sb.ToString();
    }
  }
}

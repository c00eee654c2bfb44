// Stand-in for the ScintillaNet code editor control, which needs a Windows DLL and is not
// served by NuGet: a plain text box that really edits its Text, with the members the
// configurator sets. Highlighting, margins and markers are kept as values only.
using System.Windows.Forms;

namespace ScintillaNet
{
    public enum WrapVisualFlag { None, End, Start }

    public enum SmartIndent { None, CPP }

    public class Scintilla : TextBox
    {
        public Scintilla()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            LineWrap = new LineWrapping();
            Margins = new MarginCollection();
            Scrolling = new ScrollingSettings(this);
            ConfigurationManager = new Configuration();
            Indentation = new IndentationSettings();
        }

        public LineWrapping LineWrap { get; private set; }
        public MarginCollection Margins { get; private set; }
        public ScrollingSettings Scrolling { get; private set; }
        public Configuration ConfigurationManager { get; private set; }
        public IndentationSettings Indentation { get; private set; }
    }

    public class LineWrapping
    {
        public WrapVisualFlag VisualFlags { get; set; }
    }

    public class Margin
    {
        public int Width { get; set; }
        public int AutoToggleMarkerNumber { get; set; }
        public bool IsClickable { get; set; }
    }

    public class MarginCollection
    {
        public Margin Margin0 { get; } = new Margin();
        public Margin Margin1 { get; } = new Margin();
        public Margin Margin2 { get; } = new Margin();
    }

    public class ScrollingSettings
    {
        private readonly Scintilla owner;

        public ScrollingSettings(Scintilla owner)
        {
            this.owner = owner;
        }

        public ScrollBars ScrollBars
        {
            get { return owner.ScrollBars; }
            set { owner.ScrollBars = value; }
        }

        public bool EndAtLastLine { get; set; }

        public void ScrollToCaret()
        {
            owner.ScrollToCaret();
        }
    }

    public class Configuration
    {
        public string Language { get; set; }
    }

    public class IndentationSettings
    {
        public SmartIndent SmartIndentType { get; set; }
    }
}

namespace ScintillaNet
{
    /// <summary>
    /// Switches the editor to the ini language; the stand-in has no highlighting to set up.
    /// </summary>
    public static class IniLexer
    {
        public static void Init(Scintilla scintilla)
        {
            scintilla.ConfigurationManager.Language = "ini";
            scintilla.Indentation.SmartIndentType = SmartIndent.None;
        }
    }
}

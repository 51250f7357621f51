// Stand-in for the maker's Office automation library. Word is a host program and is not rebuilt:
// this stand-in writes the text it is given into the file named at SaveAs, as plain UTF-8 text.
using System.IO;
using System.Text;
using ZENROVIA.Office.Word;

namespace ZENROVIA.Office.Word
{
    public enum Alignment
    {
        Left,
        Center,
        Right
    }

    public class WordStyle
    {
        public Alignment Alignment { get; set; }
        public float FontSize { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public string FontName { get; set; }
    }

    public interface IWord
    {
        WordStyle Style { get; }
        void New(string template, bool visible, bool readOnly);
        void DisabledCheckSpelling();
        void Write(string text);
        void WriteParagraph();
        void SaveAs(string fileName);
        void Quit();
        void Open(string fileName, bool visible, bool readOnly);
    }

    public class TextWord : IWord
    {
        private readonly WordStyle style = new WordStyle();
        private readonly StringBuilder text = new StringBuilder();

        public WordStyle Style
        {
            get { return style; }
        }

        public void New(string template, bool visible, bool readOnly)
        {
            text.Clear();
        }

        public void DisabledCheckSpelling()
        {
        }

        public void Write(string value)
        {
            text.Append(value);
        }

        public void WriteParagraph()
        {
            text.Append("\r\n");
        }

        public void SaveAs(string fileName)
        {
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        public void Quit()
        {
        }

        public void Open(string fileName, bool visible, bool readOnly)
        {
        }
    }
}

namespace ZENROVIA.Office.Core
{
    public static class OfficeFactory
    {
        public static IWord GetWordObject()
        {
            return new TextWord();
        }
    }
}

// Stand-in for TextMeshPro (TMPro): the text graphic, the input field, the font asset and the style
// and alignment enums. Text is kept, not laid out or drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject { }

    [System.Flags]
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        LowerCase = 8,
        UpperCase = 16,
        SmallCaps = 32,
        Strikethrough = 64,
    }

    /// <summary>
    /// Only three of TextMeshPro's horizontal options exist here, without Justified, Flush and
    /// Geometry; the vertical enum lacks Baseline, Geometry and Capline, and the combined enum is
    /// cut down to match.
    /// </summary>
    public enum HorizontalAlignmentOptions { Left = 0x1, Center = 0x2, Right = 0x4 }

    public enum VerticalAlignmentOptions { Top = 0x100, Middle = 0x200, Bottom = 0x400 }

    /// <summary>A horizontal and a vertical alignment together.</summary>
    public enum TextAlignmentOptions
    {
        TopLeft = 0x101, Top = 0x102, TopRight = 0x104,
        Left = 0x201, Center = 0x202, Right = 0x204,
        BottomLeft = 0x401, Bottom = 0x402, BottomRight = 0x404,
    }

    public class TMP_Text : MaskableGraphic
    {
        [SerializeField] private string m_text = "";
        [SerializeField] private TMP_FontAsset m_fontAsset;
        [SerializeField] private float m_fontSize = 36f;
        [SerializeField] private HorizontalAlignmentOptions m_HorizontalAlignment = HorizontalAlignmentOptions.Left;
        [SerializeField] private VerticalAlignmentOptions m_VerticalAlignment = VerticalAlignmentOptions.Top;

        public virtual string text { get => m_text; set { m_text = value ?? ""; SetVerticesDirty(); } }
        public TMP_FontAsset font { get => m_fontAsset; set { m_fontAsset = value; SetAllDirty(); } }
        public float fontSize { get => m_fontSize; set { m_fontSize = value; SetVerticesDirty(); } }
        public HorizontalAlignmentOptions horizontalAlignment { get => m_HorizontalAlignment; set { m_HorizontalAlignment = value; SetVerticesDirty(); } }
        public VerticalAlignmentOptions verticalAlignment { get => m_VerticalAlignment; set { m_VerticalAlignment = value; SetVerticesDirty(); } }

        public TextAlignmentOptions alignment
        {
            get => (TextAlignmentOptions)((int)m_HorizontalAlignment | (int)m_VerticalAlignment);
            set
            {
                m_HorizontalAlignment = (HorizontalAlignmentOptions)((int)value & 0xFF);
                m_VerticalAlignment = (VerticalAlignmentOptions)((int)value & 0xFF00);
                SetVerticesDirty();
            }
        }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, Password }

        [SerializeField] private string m_Text = "";
        [SerializeField] private ContentType m_ContentType;

        /// <summary>
        /// Only stores the value; TextMeshPro's setter also refreshes the shown label and raises
        /// onValueChanged.
        /// </summary>
        public string text { get => m_Text; set => m_Text = value ?? ""; }
        public ContentType contentType { get => m_ContentType; set => m_ContentType = value; }

        /// <summary>Redraws the shown text (masked for a password); nothing is drawn here.</summary>
        public void ForceLabelUpdate() { }
    }
}

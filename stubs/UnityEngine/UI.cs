// Stand-in for Unity UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// the components hold their state (texts, fonts, sizes, listeners) so the game's logic runs
// and a host can show it; nothing is rendered. Text measuring is a plain estimate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class TextGenerationSettings
    {
        public Font font;
        public int fontSize;
        public float lineSpacing = 1f;
        public Vector2 generationExtents;
    }

    public class TextGenerator
    {
        public int characterCountVisible { get; private set; }

        static string Plain(string s) { return Regex.Replace(s ?? string.Empty, "<[^>]*>", string.Empty); }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            // The width is an estimate of 0.6 × fontSize per character once rich-text tags are
            // stripped, and the font is never read. For example, 10 characters at size 20 give
            // 120. Unity measures real glyphs.
            return Plain(str).Length * settings.fontSize * 0.6f;
        }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            float charWidth = Math.Max(1f, settings.fontSize * 0.6f);
            float lineHeight = Math.Max(1f, settings.fontSize * settings.lineSpacing);
            int perLine = Math.Max(0, (int)(settings.generationExtents.x / charWidth));
            int lines = Math.Max(1, (int)(settings.generationExtents.y / lineHeight));
            // This count only fits whole lines of equal-width characters without word wrapping,
            // and Populate always returns true. For example, extents (120, 50) at font size 20
            // with line spacing 1 give 10 characters per line × 2 lines, so at most 20 characters
            // are visible.
            characterCountVisible = Math.Min(Plain(str).Length, perLine * lines);
            return true;
        }
    }

    public class RectOffset : IStubCloneable
    {
        public int left, right, top, bottom;
        object IStubCloneable.CloneStub() { return MemberwiseClone(); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent : IStubCloneable
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
        object IStubCloneable.CloneStub()
        {
            var c = (UnityEvent)MemberwiseClone();
            c.listeners = new List<UnityAction>(listeners);
            return c;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.Networking
{
    // Only `using`d by the game's scripts; the namespace needs a type to exist.
    public sealed class UnityWebRequest { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;
        public float lineSpacing = 1f;

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings { font = font, fontSize = fontSize, lineSpacing = lineSpacing, generationExtents = extents };
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ScrollRect : Behaviour
    {
        public bool vertical = true;
    }

    public class LayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
        public float spacing;
    }

    public class LayoutElement : Behaviour
    {
        public float minWidth = -1f;
    }

    public class AspectRatioFitter : Behaviour
    {
        public float aspectRatio = 1f;
    }
}

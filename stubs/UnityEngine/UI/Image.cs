// Stand-in for the Unity engine's Image (UnityEngine.UI): holds its sprite, override sprite and fill amount.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
        private Sprite m_OverrideSprite;
        private float m_FillAmount = 1f;

        // As in Unity, reading overrideSprite gives the sprite shown: the override if set, else sprite.
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { m_OverrideSprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }

        public void SetNativeSize()
        {
            Sprite shown = overrideSprite;
            RectTransform rt = transform as RectTransform;
            if (shown != null && rt != null)
            {
                rt.sizeDelta = new Vector2(shown.rect.width, shown.rect.height);
            }
        }
    }
}

/*
 * Wraps a Sprite loaded from Resources by path. Create hands back the wrapper only after a
 * successful load and returns null for an empty path or a missing sprite. Destroy resets the path
 * and drops the sprite reference.
 */
using UnityEngine;

public class ResSprite : ResObject
{
    private Sprite mSprite;

    public Sprite pSprite {
        get {
            return this.mSprite;
        }
        set {
            this.mSprite = value;
        }
    }

    public static ResSprite Create(string path) {
        ResSprite res = new ResSprite();
        res.pPath = path;
        if (res.Init()) {
            return res;
        }
        return null;
    }

    protected override bool OnInit() {
        // The base result is always false, so success depends only on the load below.
        bool loaded = base.OnInit();
        if (!string.IsNullOrEmpty(this.mPath)) {
            this.mSprite = Resources.Load<Sprite>(mPath);
            if (null != this.mSprite) {
                loaded = true;
            }
        }
        return loaded;
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        this.mSprite = null;
    }
}

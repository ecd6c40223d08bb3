// Stand-in for NGUI (global namespace, as the scripts use it): widgets keep their values; clicks arrive as OnClick messages.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color;
    public int width = 100;
    public Vector2 localSize { get { return new Vector2(width, 100f); } }
}

public class UILabel : UIWidget
{
    string mText = "";
    public FontStyle fontStyle;
    public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float pixelSize = 1f;
}

public class UITexture : UIWidget { }

public class UIButton : MonoBehaviour
{
    public string disabledSprite = "";

    // As NGUI: a button is enabled while its collider is (or, without a collider, while the component is).
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            foreach (Component c in gameObject.components)
                if (c is Collider col) return col.enabled;
            return true;
        }
        set
        {
            foreach (Component c in gameObject.components)
                if (c is Collider col) { col.enabled = value; return; }
            enabled = value;
        }
    }
}

// As NGUI: a toggle with a nonzero group is one choice of several; turning it on turns the others of its group off.
public class UIToggle : MonoBehaviour
{
    public int group;
    bool mValue;

    public bool value
    {
        get { return mValue; }
        set
        {
            mValue = value;
            if (!value || group == 0 || gameObject.isAsset) return;
            foreach (GameObject o in Scene.objects)
                foreach (Component c in o.components)
                    if (c is UIToggle t && t != this && t.group == group) t.mValue = false;
        }
    }

    // A click: a lone toggle flips, a grouped one is turned on (it runs before the object's scripts and listeners).
    internal void Click() { if (enabled) value = group != 0 || !value; }
}

public class UIInput : MonoBehaviour
{
    string mValue = "";
    public string value { get { return mValue; } set { mValue = value ?? ""; } }
}

// As NGUI 3: the value stays in 0..1, and a change (from code too) runs onChange, once (a handler that sets it again does not re-enter).
public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Math.Min(1f, Math.Max(0f, value));
            if (mValue == v) return;
            mValue = v;
            if (current != null) return;
            current = this;
            try { EventDelegate.Execute(onChange); } finally { current = null; }
        }
    }
}

public class UISlider : UIProgressBar { }

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback callback) { this.callback = callback; }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (!list.Exists(d => d.callback == callback)) list.Add(new EventDelegate(callback));
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray()) d.callback();
    }
}

public class UIPopupList : MonoBehaviour
{
    public string value = "";
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
}

public class UIPlaySound : MonoBehaviour
{
    public float volume = 1f;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    void OnClick() { if (onClick != null) onClick(gameObject); }

    public static UIEventListener Get(GameObject go) { return go.GetComponent<UIEventListener>(); }
}

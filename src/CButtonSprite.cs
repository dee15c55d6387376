/*
 * Tints the SpriteRenderer to downColor while the object is pressed and back to normalColor on
 * release, and forwards each press, release and drag to the same-named function in the Lua table.
 */
using UnityEngine;

public class CButtonSprite : MonoBehaviour
{
    public CLuaTableBehaviour luatable;
    public Color normalColor = Color.white;
    public Color downColor = Color.white;

    void OnMouseDown()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null) {
            sr.color = downColor;
        }
        luatable.CallFunc("OnMouseDown");
    }

    void OnMouseUp()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        if (sr != null) {
            sr.color = normalColor;
        }
        luatable.CallFunc("OnMouseUp");
    }

    void OnMouseDrag()
    {
        luatable.CallFunc("OnMouseDrag");
    }
}

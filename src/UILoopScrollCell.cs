using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Added by UILoopScrollView to each clone it makes: hands a click on the clone to the list and
/// remembers the template, so the clone goes back to that template's pool.
/// </summary>
public class UILoopScrollCell : MonoBehaviour, IPointerClickHandler
{
    public UILoopScrollView m_View;
    public GameObject m_Template;

    public void OnPointerClick(PointerEventData eventData)
    {
        m_View.OnClickItem(gameObject);
    }
}

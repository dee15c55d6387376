/*
 * Turns a ScrollRect into a pager: when a drag ends, the content is aimed at the page next to
 * where the drag began, or back at that start, and Update slides it there. A move counts only past
 * effectLength, a quarter of the view width set in Start. Update steps the content 30 units a
 * frame, first along x and then along y, then snaps to the target and raises onAutoMoveEnd.
 * Optional delegates set through the setters are called on drag begin, drag and drag end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ScrollRectExtend : ScrollRect
{
    public class AutoMoveEndEvent : UnityEvent
    {

    }

    private OnDragBegin m_OnDragBegin;
    private OnDrag m_OnDrag;
    private OnDragEnd m_OnDragEnd;

    /// <summary>
    /// When false, OnEndDrag picks no target and the content stays where the base ScrollRect leaves
    /// it.
    /// </summary>
    public bool m_bAutoMove = true;
    public AutoMoveEndEvent onAutoMoveEnd = new AutoMoveEndEvent();

    private RectTransform contentRect;
    private Vector2 mBeginDragPos;
    private Vector2 mTargetPos;

    /// <summary>
    /// Step per frame on one axis while snapping, and the distance within which the content jumps
    /// straight to the target.
    /// </summary>
    private int Frame_Move_Speed = 30;
    /// <summary>
    /// False only while a snap is under way; Update does work only then.
    /// </summary>
    private bool m_bMoveComplete = true;
    

    public int effectLength
    {
        get;
        set;
    }

    public int minMoveLength
    {
        get;
        set;
    }

    protected override void Start()
    {
        contentRect = transform.Find("Viewport/Content").GetComponent<RectTransform>();
        minMoveLength = (int)transform.GetComponent<RectTransform>().rect.width;
        // For a view 800 wide, minMoveLength is 800 and effectLength is 200.
        effectLength = (int)(minMoveLength * 0.25);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        if(m_OnDragBegin != null)
        {
            m_OnDragBegin();
        }
        // A snap still running stops here, and its old start point is kept, so the next swipe is
        // measured from the position before that snap.
        if(m_bMoveComplete)
        {
            mBeginDragPos = contentRect.anchoredPosition;
        }
        m_bMoveComplete = true;
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
        if(m_OnDrag != null)
        {
            m_OnDrag();
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);

        if(m_bAutoMove)
        {
            // A zero-width view gives no page size; returning here also skips the drag-end
            // callback.
            if(minMoveLength <= 0)
            {
                return;
            }

            Vector2 contentPos = contentRect.anchoredPosition;
            float moveY = contentPos.y - mBeginDragPos.y;
            float moveX = contentPos.x - mBeginDragPos.x;
            // Any horizontal change wins over vertical, so a diagonal drag pages along x only.
            if(moveX != 0)
            {
                // Example: begin x 0, width 800, content now at -250; -250 < -200, so the target x
                // is -800.
                if(moveX > effectLength)
                {
                    mTargetPos = new Vector2(mBeginDragPos.x + minMoveLength, mBeginDragPos.y);
                }
                else if(moveX < -effectLength)
                {
                    mTargetPos = new Vector2(mBeginDragPos.x - minMoveLength, mBeginDragPos.y);
                }
                else
                {
                    mTargetPos = mBeginDragPos;
                }
            }
            else if(moveY != 0)
            {
                // A vertical page is the view's height.
                float pageHeight = transform.GetComponent<RectTransform>().rect.height;
                // The threshold still comes from effectLength, a quarter of the width rather than
                // of the height.
                if(moveY > effectLength)
                {
                    mTargetPos = new Vector2(mBeginDragPos.x, mBeginDragPos.y + pageHeight);
                }
                else if(moveY < -effectLength)
                {
                    mTargetPos = new Vector2(mBeginDragPos.x, mBeginDragPos.y - pageHeight);
                }
                else
                {
                    mTargetPos = mBeginDragPos;
                }
            }
            else
            {
                mTargetPos = mBeginDragPos;
            }
            // Hands the move to Update, which runs until the target is reached or a new drag
            // begins.
            m_bMoveComplete = false;
        }

        if(m_OnDragEnd != null)
        {
            m_OnDragEnd();
        }
    }

    void Update()
    {
        if(!m_bMoveComplete)
        {
            if(Mathf.Abs(contentRect.anchoredPosition.x - mTargetPos.x) > Frame_Move_Speed)
            {
                if(contentRect.anchoredPosition.x - mTargetPos.x > 0)
                {
                    contentRect.anchoredPosition = new Vector2(contentRect.anchoredPosition.x - Frame_Move_Speed, contentRect.anchoredPosition.y);
                }
                else
                {
                    contentRect.anchoredPosition = new Vector2(contentRect.anchoredPosition.x + Frame_Move_Speed, contentRect.anchoredPosition.y);
                }
            }
            else if(Mathf.Abs(contentRect.anchoredPosition.y - mTargetPos.y) > Frame_Move_Speed)
            {
                if (contentRect.anchoredPosition.y - mTargetPos.y > 0)
                {
                    contentRect.anchoredPosition = new Vector2(contentRect.anchoredPosition.x, contentRect.anchoredPosition.y - Frame_Move_Speed);
                }
                else
                {
                    contentRect.anchoredPosition = new Vector2(contentRect.anchoredPosition.x, contentRect.anchoredPosition.y + Frame_Move_Speed);
                }
            }
            else
            {
                // Once within one step on both axes the content jumps to the exact target, so no
                // remainder is left.
                contentRect.anchoredPosition = mTargetPos;
                m_bMoveComplete = true;
                if(onAutoMoveEnd != null)
                {
                    onAutoMoveEnd.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// Each setter replaces any earlier callback; passing null turns that callback off.
    /// </summary>
    public void SetDragBeginCallBack(OnDragBegin funcCallBack)
    {
        m_OnDragBegin = funcCallBack;
    }

    public void SetDragCallBack(OnDrag funcCallBack)
    {
        m_OnDrag = funcCallBack;
    }

    public void SetDragEndCallBack(OnDragEnd funcCallBack)
    {
        m_OnDragEnd = funcCallBack;
    }


}

/*
 * Turns a UI drag into a joystick-like direction: the drag's start position is kept, each drag
 * sets horizontal and vertical to the unit vector from that start to the pointer, and ending the
 * drag zeroes both. Each optional delegate runs before this state changes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//UGUI事件命令系统回调
public class UGUICallBack : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler {
    public delegate void OnBeginDragDelegate(Transform tran, PointerEventData eventData);
    public delegate void OnDragDelegate(Transform tran, PointerEventData eventData);
    public delegate void OnEndDragDelegate(Transform tran, PointerEventData eventData);

    private Vector2 moveBackPos;
    private float h;
    private float v;
    public float horizontal
    {
        get
        {
            return h;
        }
    }
    public float vertical
    {
        get
        {
            return v;
        }
    }

    public OnDragDelegate OnDragFunc;
    public OnBeginDragDelegate OnBeginDragFunc;
    public OnEndDragDelegate OnEndDragFunc;

    private Button btn;

    /// <summary>
    /// 开始拖拽事件
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (OnBeginDragFunc != null)
        {
            OnBeginDragFunc(transform, eventData);
        }

        moveBackPos = eventData.position;

    }
    /// <summary>
    /// 拖拽事件
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (OnDragFunc != null)
        {
            OnDragFunc(transform, eventData);
        }

        // Only direction counts, not distance: start (100,100) and pointer (103,104) give (3,4),
        // normalized to h=0.6, v=0.8.
        Vector2 normal = eventData.position - moveBackPos;

        h = normal.normalized.x;
        v = normal.normalized.y;
    }
    /// <summary>
    /// 结束拖拽事件
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (OnEndDragFunc != null)
        {
            OnEndDragFunc(transform, eventData);
        }

        // Readers of horizontal and vertical see no input once the drag stops.
        h = 0;
        v = 0;

    }

}

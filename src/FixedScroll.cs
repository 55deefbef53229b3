/*
 * Turns a ScrollRect into a paged horizontal scroller with one page per child of the content. A
 * drag records where it started. When it ends, a long enough horizontal drag moves one page in its
 * direction, and a shorter one sends the content back to where it was when the drag began.
 * LateUpdate takes over from ScrollRect's own movement and eases the content toward that target
 * each frame once a drag has ended.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class FixedScroll : ScrollRect {

    /// <summary>
    /// Page index, kept between 0 and childCount - 1.
    /// </summary>
    private int current;
    private float threshold;
    private Vector2 contentPosition;
    private Vector2 targetContentPosition;
    private Vector2 lastContentPosition;
    private Vector2 pointerStartPosition;
    private Vector2 pointerEndPosition;
    private bool dragEnded;
    private bool isDragging;

    public override void OnBeginDrag(PointerEventData eventData) {
        base.OnBeginDrag(eventData);
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerStartPosition) == false) {
            return;
        }
        lastContentPosition = content.anchoredPosition;
        dragEnded = false;
        isDragging = true;
    }

    public override void OnDrag(PointerEventData eventData) {
        base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData) {
        dragEnded = true;
        isDragging = false;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerEndPosition) == false) {
            return;
        }
        // Horizontal distance in the view's local units. A drag of 200 or less across counts as a
        // tap or a hesitation and does not change page.
        threshold = 200f;
        if (Mathf.Abs(pointerStartPosition.x - pointerEndPosition.x) <= threshold) {
            targetContentPosition = lastContentPosition;
        } else {
            // Start minus end: dragging left gives +1 and moves to the next page, and dragging
            // right gives -1.
            int sign = (int)Mathf.Sign((pointerStartPosition - pointerEndPosition).normalized.x);
            // Past the first or last page the method returns early, so the target stays as before
            // and base.OnEndDrag is not called.
            if (current + sign < 0 || current + sign > content.childCount - 1) {
                return;
            }
            current = current + sign;
            // Pages are equal slices of the content width. Example: a width of 3000 with 3
            // children and current 1 gives a target x of -1000.
            targetContentPosition = -(current) * content.GetComponent<RectTransform>().rect.width / content.childCount * Vector2.right;
        }
        base.OnEndDrag(eventData);
    }

    protected override void LateUpdate() {
        if (dragEnded == true) {
            // The lerp factor is deltaTime / decelerationRate. With the default 0.135 at 60 fps
            // that is about 0.12 of the remaining distance per frame.
            contentPosition = Vector2.Lerp(content.anchoredPosition, targetContentPosition, (1f / decelerationRate) * Time.deltaTime);
        }
        // Before any drag has ended contentPosition is still zero, so the content is held at the
        // origin whenever no drag is active.
        if (isDragging == false) {
            SetContentAnchoredPosition(contentPosition);
        }
    }
}

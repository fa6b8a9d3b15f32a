/*
 * A component base for a multipart character body: every property and method is virtual, and most
 * defaults do nothing. Getters return false, 0, -1 or null, and setters discard their value. Only
 * the Zoombini data passed to InitWithData is stored, and Data reads it back. OnDestroy stops any
 * iTween tweens running on this GameObject.
 */
using UnityEngine;

public class MultipartBodyController : MonoBehaviour {
    /// <summary>
    /// Null until InitWithData runs, and written nowhere else in this class.
    /// </summary>
    protected Zoombini _data;

    /// <summary>
    /// Reads false whatever was assigned, because the setter keeps nothing unless a subclass
    /// overrides it.
    /// </summary>
    public virtual bool Draggable {
        get {
            return false;
        }
        set {
        }
    }

    public virtual Rect DragRect {
        set {
        }
    }

    public virtual bool Walking {
        get {
            return false;
        }
        set {
        }
    }

    public virtual float Speed {
        get {
            return 0f;
        }
        set {
        }
    }

    /// <summary>
    /// Reads -1 by default, whatever value was last assigned.
    /// </summary>
    public virtual int LastSlot {
        get {
            return -1;
        }
        set {
        }
    }

    /// <summary>
    /// This getter and every other animation-controller getter below return null here, so callers
    /// must handle null.
    /// </summary>
    public virtual EntityAnimationController BodyController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController HairController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController NoseController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController EyesController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController FeetController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController NoseBehindController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController FootBackController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController FootFrontController {
        get {
            return null;
        }
    }

    public virtual EntityAnimationController ShadowController {
        get {
            return null;
        }
    }

    public virtual Zoombini Data {
        get {
            return _data;
        }
    }

    /// <summary>
    /// Overrides that skip the base call leave _data null, and so Data returns null unless it is
    /// overridden too.
    /// </summary>
    public virtual void InitWithData(Zoombini initData) {
        _data = initData;
    }

    public virtual void SendBackHome() {
    }

    public virtual void SetOrientation(Orient orientation) {
    }

    public virtual void SetSortingLayer(string layerName, bool setAsDefault) {
    }

    public virtual void SetSortingOrder(int i, bool setAsDefault) {
    }

    public virtual void ReturnToDefaultSortLayer() {
    }

    public virtual void ReturnToDefaultSortOrder() {
    }

    public virtual void MoveToDragLayer(bool dragLayer) {
    }

    public virtual void PlayAnimation(ZoombiniAnimations animation, bool looping = false) {
    }

    public virtual void SwapAnimation(ZoombiniAnimations animation, bool looping = false) {
    }

    public virtual void ShowSingleFrame(ZoombiniAnimations animation) {
    }

    public virtual void ClearOnTweenCompleteEvent() {
    }

    /// <summary>
    /// timeToComplete defaults to -1f; the base version ignores all three arguments.
    /// </summary>
    public virtual void TweenAlongPath(Vector3[] path, int targetSlot, float timeToComplete = -1f) {
    }

    public virtual void StopTweening() {
    }

    /// <summary>
    /// Not virtual; it runs iTween.Stop on this GameObject when the component is destroyed.
    /// </summary>
    public void OnDestroy() {
        iTween.Stop(gameObject);
    }
}

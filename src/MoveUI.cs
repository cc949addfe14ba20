/*
 * Slides a RectTransform with LeanTween. Enabling the object tweens anchoredPosition from wherever
 * it sits to lastPost, with an overshooting ease after startDelay. MoveUIOut tweens it back to
 * startPost in the same way. The tweens are keyed to myRectT's GameObject, so LeanTween.cancel on
 * that object stops them.
 */
using UnityEngine;

public class MoveUI : MonoBehaviour {
    public RectTransform myRectT;
    public float animTime;
    public float startDelay;
    public Vector2 startPost, lastPost;
    public bool resetOnDisable;
    public bool needResetPos;


	void OnEnable () {
        MoveUIIn();
    }

    public void MoveUIIn()
    {
        LeanTween.value(myRectT.gameObject, myRectT.anchoredPosition,
            lastPost, animTime).setDelay(startDelay).setEase(LeanTweenType.easeOutBack)
            .setOnUpdate((Vector2 val) =>
            {
                myRectT.anchoredPosition = val;
            });
    }
    public void MoveUIOut()
    {
        LeanTween.value(myRectT.gameObject, myRectT.anchoredPosition,
            startPost, animTime).setDelay(startDelay).setEase(LeanTweenType.easeInBack)
            .setOnUpdate((Vector2 val) =>
            {
                myRectT.anchoredPosition = val;
            });

    }

}

/*
 * Same slide-in and slide-out tween on myRectT.anchoredPosition as MoveUI, with its own delay for
 * the exit. PlayGame calls MoveUIOut and then MoveUIIn on the play button to hide it and bring it
 * back relabelled.
 */
using UnityEngine;

public class MoveUIAnimation : MonoBehaviour {
    public RectTransform myRectT;
    public float animTime, startDelay, outDelay;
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
        // An outDelay of 0 makes the exit reuse startDelay. For example, with startDelay 0.2 the
        // exit waits 0.2 seconds when outDelay is 0, but 0.5 seconds when outDelay is 0.5.
        if (outDelay == 0)
        {
            LeanTween.value(myRectT.gameObject, myRectT.anchoredPosition,
            startPost, animTime).setDelay(startDelay).setEase(LeanTweenType.easeInBack)
            .setOnUpdate((Vector2 val) =>
            {
                myRectT.anchoredPosition = val;
            });
        }
        else
        {
            LeanTween.value(myRectT.gameObject, myRectT.anchoredPosition,
            startPost, animTime).setDelay(outDelay).setEase(LeanTweenType.easeInBack)
            .setOnUpdate((Vector2 val) =>
            {
                myRectT.anchoredPosition = val;
            });
        }

    }

}

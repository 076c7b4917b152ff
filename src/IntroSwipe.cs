/*
 * Button that also reports swipes. It records where the pointer went down and compares that with
 * where it comes up. Any movement at all raises the static IntroSwiped event, which Intro uses to
 * advance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class IntroSwipe : Button {

    // delegates and events
    public delegate void OnIntroSwiped();
    public static event OnIntroSwiped IntroSwiped;

    private Vector2 _startPosition;

    public override void OnPointerDown(PointerEventData eventData) {
        base.OnPointerDown(eventData);
        _startPosition = eventData.position;
    }

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);

        // For example, a press at (100,200) released at (100,203) gives 3, which counts as a
        // swipe; only a release at the exact same position gives 0.
        float swipeGap = Vector2.Distance(eventData.position, _startPosition);
        if (swipeGap > 0f && IntroSwiped != null) {
            IntroSwiped();
        }
    }
}

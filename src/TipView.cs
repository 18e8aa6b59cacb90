/*
 * Drives a tip panel's message text and caches its RectTransform, adding its presenter during
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class TipView : ViewMono
{
    public const string txtMessage = "txtMessage";

    [HideInInspector]
    public RectTransform ui;

    protected override void Awake()
    {
        base.Awake();
        ui = ViewObject.GetComponent<RectTransform>();
        // AddComponent runs the presenter's Awake, which finds this view through GetComponent.
        gameObject.AddComponent<TipViewPresenter>();
    }
    public void UpdateTipMess(string message)
    {
        TextDict[txtMessage].text = message;
    }
}

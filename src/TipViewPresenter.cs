/*
 * Shows a tip by hiding the panel, starting its animation, setting the text, then showing it
 * again.
 */
using UnityEngine;

public class TipViewPresenter : ViewPresenterMono<TipViewPresenter,TipView>
{
    public void UpdateTipMessage(string message)
    {
        HidePanel();
        UIAnimation.Instance.TipViewAni(ViewComponent.ui);
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }
}

/*
 * Forwards HUD data to GameInfoView. Show also calls ShowPanel, while ShowLimitTime only fills and
 * reveals the countdown.
 */
using UnityEngine;

public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{
    public void Show(int bestMinute, int bestSecond, float bestMillisecond, int rank, int carsCount, int laps)
    {
        ViewComponent.UpdateInfo(bestMinute, bestSecond, bestMillisecond, rank, carsCount, laps);
        ShowPanel();
    }

    public void ShowLimitTime(float passTime)
    {
        ViewComponent.UpdateLimitTime(passTime);
    }
}

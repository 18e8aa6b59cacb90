/// <summary>
/// Turns the player's InputSystem back on and writes RCC_Camera's current mode name, such as TPS,
/// into the pause view.
/// </summary>
public class PauseViewPresenter : ViewPresenterMono<PauseViewPresenter, PauseView>
{
    /// <summary>
    /// 玩家可以操控 比赛结束时GameMgr关掉
    /// </summary>
    public void SetController()
    {
        InputSystem.inputSystem.enabled = true;
    }

    /// <summary>
    /// 显示当前镜头模式
    /// </summary>
    public void SetCamera()
    {
        ViewComponent.UpdateCamera(RCC_Camera.Instance.cameraMode.ToString());
    }
}

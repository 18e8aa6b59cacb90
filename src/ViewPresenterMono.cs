/*
 * Generic presenter base that, on Awake, binds the view on its GameObject, publishes itself as
 * static Instance, and subscribes Execute to view messages.
 */
using UnityEngine;

public class ViewPresenterMono<T,T2> : MonoBehaviour where T2 : ViewMono
{

    public static T Instance;

    public T2 ViewComponent;

    protected virtual void Awake()
    {
        ViewComponent = gameObject.GetComponent<T2>();
        // Any later Awake of the same T replaces this shared Instance.
        Instance = GetComponent<T>();
        InitPanel();
    }
    protected virtual void Execute(ViewEvent ve, System.Object o)
    {

    }
    protected virtual void InitPanel()
    {
        ViewComponent.OnSendMessage += Execute;
    }
    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }
    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}

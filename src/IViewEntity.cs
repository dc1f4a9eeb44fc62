/// <summary>
/// The View members shared by every entity type that carries a ViewComponent (Game and Audio).
/// </summary>
public partial interface IViewEntity {

    ViewComponent view { get; }
    bool hasView { get; }

    void AddView(UnityEngine.GameObject newGameObject);
    void ReplaceView(UnityEngine.GameObject newGameObject);
    void RemoveView();
}

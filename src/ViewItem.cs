/// <summary>
/// Never instantiated: it only stands as a parameter type of IViewTemplate.InitializeView.
/// </summary>
public class ViewItem {
}

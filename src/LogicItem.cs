/// <summary>
/// Never instantiated: it only stands as a parameter type of ILogicTemplate.InitializeLogic.
/// </summary>
public class LogicItem {
}

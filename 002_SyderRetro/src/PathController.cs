public class PathController
{
}

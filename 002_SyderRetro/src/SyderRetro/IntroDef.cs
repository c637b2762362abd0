namespace SyderRetro
{
	public class IntroDef
	{
		public IntroStep[] steps;
	}
}

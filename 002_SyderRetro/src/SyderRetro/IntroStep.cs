namespace SyderRetro
{
	public class IntroStep
	{
		public string Image;
		public string Text;
	}
}

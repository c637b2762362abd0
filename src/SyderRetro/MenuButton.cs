/*
 * A plain holder for one menu entry: a title, click and left/right handlers, a tag and a lock
 * flag. Every create overload goes through the two-argument one and then sets its extra fields,
 * leaving the rest null or false. The mobile menu's createButton reads title, onMouseUp, tagString
 * and locked.
 */
namespace SyderRetro
{
	public class MenuButton
	{
		public string title;
		public EvilGuiComponent.EvilGuiEvent onMouseUp;
		public string tagString;
		public EvilGuiComponent.EvilGuiEvent onLeft;
		public EvilGuiComponent.EvilGuiEvent onRight;
		
		/// <summary>
		/// When true, the mobile menu adds a lock image to the button; onMouseUp is still
		/// registered.
		/// </summary>
		public bool locked;
		
		public MenuButton()
		{
			
		}
		
		public static MenuButton create(string title, EvilGuiComponent.EvilGuiEvent onMouseUp, string tagString, bool lockStatus)
		{
			MenuButton mb = MenuButton.create(title, onMouseUp);
			mb.tagString = tagString;
			mb.locked = lockStatus;
			return mb;
		}
		
		public static MenuButton create(string title, EvilGuiComponent.EvilGuiEvent onMouseUp)
		{
			MenuButton mb = new MenuButton();
			mb.title = title;
			mb.onMouseUp = onMouseUp;
			return mb;
		}
		
		public static MenuButton create(string title, EvilGuiComponent.EvilGuiEvent onMouseUp, string tagString)
		{
			MenuButton mb = MenuButton.create(title, onMouseUp);
			mb.tagString = tagString;
			return mb;
		}
		
		public static MenuButton create(string title, EvilGuiComponent.EvilGuiEvent onMouseUp, EvilGuiComponent.EvilGuiEvent onleft, EvilGuiComponent.EvilGuiEvent onright)
		{
			MenuButton mb = MenuButton.create(title, onMouseUp);
			mb.onLeft = onleft;
			mb.onRight = onright;
			return mb;
		}
	}
}

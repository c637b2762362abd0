using UnityEngine;

/// <summary>
/// One binding of an input profile: a button on a key and a joystick button, or an axis on a
/// positive and a negative key (and a joystick axis).
/// </summary>
public class InputEntry {

	public string id;
	public InputType type;
	public KeyCode key;
	public KeyCode joystickButton;
	public JoyAxis axis;
	public KeyCode positiveKey;
	public KeyCode negativeKey;
	public bool invert;

	public static InputEntry creatAxis(string id, JoyAxis axis, KeyCode positiveKey, KeyCode negativeKey, bool invert) {
		InputEntry entry = new InputEntry();
		entry.id = id;
		entry.type = InputType.Axis;
		entry.axis = axis;
		entry.positiveKey = positiveKey;
		entry.negativeKey = negativeKey;
		entry.invert = invert;
		return entry;
	}

	public static InputEntry createButton(string id, KeyCode key, KeyCode joystickButton) {
		InputEntry entry = new InputEntry();
		entry.id = id;
		entry.type = InputType.Button;
		entry.key = key;
		entry.joystickButton = joystickButton;
		return entry;
	}
}

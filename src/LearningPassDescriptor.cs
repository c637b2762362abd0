/*
 * Holds a LearningPass together with an int and a string ID, all set through the constructor.
 */
using UnityEngine;

public class LearningPassDescriptor 
{
	public LearningPass pass;
	public int keyToUse;
	public string passDescriptorID;

	public LearningPassDescriptor(LearningPass _pass, int _keyToUse, string _passDescriptorID)
	{
		pass=_pass;
		keyToUse=_keyToUse;
		passDescriptorID=_passDescriptorID;
	}
}

using UnityEngine;

namespace SyderRetro
{
	public class TextTypingFxScript : MonoBehaviour
	{
	}
}

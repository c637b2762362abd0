using UnityEngine;

namespace SyderRetro
{
	public class ShipIntroPathScriptController : MonoBehaviour
	{
	}
}

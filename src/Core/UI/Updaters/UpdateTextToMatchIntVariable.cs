/*
 * Copies an IntVariable's value into the Text on the same GameObject, refreshing it every frame.
 */
using Core.Variables;
using UnityEngine;
using UnityEngine.UI;

namespace Core.UI.Updaters
{
	[RequireComponent(typeof(Text))]
	public class UpdateTextToMatchIntVariable : MonoBehaviour
	{
		private Text _text;

		public IntVariable Variable;

		private void Awake()
		{
			// RequireComponent ensures a Text is attached, so this cached lookup finds one.
			_text = GetComponent<Text>();
		}

		private void Update()
		{
			_text.text = Variable.GetValue().ToString();
		}
	}
}

/*
 * Points its camera at the display index held in the model field named by _field. The index is
 * applied on start and again on each change of that field.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace SolreTec.Common.Displays
{
	public class DisplayBinder : Binder
	{
		[SerializeField]
		private Camera _camera;
		[SerializeField]
		private string _field;

		protected override void BindOnStart()
		{
			base.BindOnStart();
			AutoBind(Constants.OnChanged(_field), OnValueChanged);
			OnValueChanged();
		}

		private void OnValueChanged()
		{
			int index = Model.GetInt(_field);

			// Without the singleton, the camera keeps its current target.
			if (DisplayActivating.Instance == null)
			{
				return;
			}

			if (DisplayActivating.Instance.ActivateDisplay(index))
			{
				_camera.targetDisplay = index;
			}
			else
			{
				Log.Warn($"Display index {index} is out of range. Available: {Display.displays.Length}");
			}
		}
	}
}

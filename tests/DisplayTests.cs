/*
 * Checks how DisplayActivating and DisplayBinder share the engine's displays. Three displays are
 * installed before each test, and the activator gets an inactive black camera. The tests drive a
 * model field or call activate and deactivate directly. They then read the activator's private
 * display map by reflection to see which display holds a black camera.
 */
using System.Collections.Generic;
using System.Reflection;
using org.ElvoMex.Core;
using SolreTec.Common.Displays;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class DisplayTests : SceneTest
	{
		private readonly DisplayActivating _activating;

		public DisplayTests()
		{
			// Three displays give indexes 0 to 2, so index 3 is out of range in both tests.
			Display.displays = new[] { new Display(), new Display(), new Display() };
			// Created inactive and handed to the activator's _blackCamera field before its Awake
			// runs.
			Camera blackCamera = Create("BlackCamera", false).AddComponent<Camera>();
			_activating = Add<DisplayActivating>("Displays", ("_blackCamera", blackCamera));
		}

		[Fact]
		public void CameraFollowsTheDisplayInItsModelField()
		{
			// Set before the binder exists, so the binder must pick up the current value on its
			// first frame.
			GlobalModel.Set("CameraDisplay", 1);
			Camera camera = Create("Camera").AddComponent<Camera>();
			Add<DisplayBinder>("CameraBinder", ("_camera", camera), ("_field", "CameraDisplay"));
			StandInHost.Frame(0.1f);
			Assert.Equal(1, camera.targetDisplay);
			Assert.True(Display.displays[1].active);

			GlobalModel.Set("CameraDisplay", 2);
			Assert.Equal(2, camera.targetDisplay);
			// Display 3 does not exist, so the camera stays on display 2.
			GlobalModel.Set("CameraDisplay", 3);
			Assert.Equal(2, camera.targetDisplay);
			// Display 0 counts as used, and displays 1 and 2 stay listed after the binder has
			// moved on.
			Assert.Equal(new[] { 0, 1, 2 }, _activating.GetUsedDisplays());
		}

		[Fact]
		public void ReleasedDisplayGetsItsOwnBlackCameraUntilReused()
		{
			Assert.False(_activating.ActivateDisplay(3));
			_activating.ActivateDisplay(1);
			_activating.ActivateDisplay(2);
			_activating.DeactivateDisplay(1);
			_activating.DeactivateDisplay(2);
			// After a deactivation, the private map holds a black camera aimed at the released
			// display.
			var blackCameras = (Dictionary<int, Camera>)typeof(DisplayActivating)
				.GetField("_usedDisplays", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_activating);
			Camera second = blackCameras[2];
			Assert.Equal(1, blackCameras[1].targetDisplay);
			Assert.Equal(2, second.targetDisplay);
			Assert.True(second.gameObject.activeSelf);

			Assert.True(_activating.ActivateDisplay(2));
			// Unity's bool conversion is false for a destroyed object, so reusing display 2
			// destroys its black camera and leaves a null entry.
			Assert.False(second.gameObject);
			Assert.Null(blackCameras[2]);

			// A second activator loses its component but keeps its GameObject, and Instance stays
			// the first.
			DisplayActivating duplicate = Add<DisplayActivating>("DuplicateDisplays");
			Assert.False(duplicate);
			Assert.True(duplicate.gameObject);
			Assert.Same(_activating, DisplayActivating.Instance);
		}
	}
}

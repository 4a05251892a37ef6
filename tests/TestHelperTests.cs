/*
 * Checks TestActiveObjectsService. On the first frame it copies the inactive button prototype for
 * the TestActiveObject, labels the copy with the object's name and active state, and switches off
 * IsOnlyTest objects. Clicking a copy toggles its object and relabels the copy.
 */
using SolreTec.Common.Test;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class TestHelperTests : SceneTest
	{
		[Fact]
		public void EachTestObjectGetsAButtonThatTogglesIt()
		{
			GameObject prototype = Create("TestButton", false);
			Button button = prototype.AddComponent<Button>();
			// The copies show the object's name and active state through this child label.
			Create("Label").AddComponent<TMP_Text>().transform.SetParent(prototype.transform);
			TestActiveObjectsService service = Add<TestActiveObjectsService>("TestButtons", ("_protoBtn", button));
			GameObject panel = Add<TestActiveObject>("Panel").gameObject;
			GameObject onlyTest = Add<IsOnlyTest>("OnlyTest").gameObject;
			StandInHost.Frame(0.1f);
			// IsOnlyTest objects are switched off by the first frame.
			Assert.False(onlyTest.activeSelf);

			Button copy = service.transform.GetChild(0).gameObject.GetComponent<Button>();
			Assert.Equal("Panel=True", copy.GetComponentInChildren<TMP_Text>().text);
			copy.onClick.Invoke();
			Assert.False(panel.activeSelf);
			Assert.Equal("Panel=False", copy.GetComponentInChildren<TMP_Text>().text);
			// The prototype stays inactive and only its copies are used.
			Assert.False(prototype.activeSelf);

			// A second service is destroyed and the first stays Instance.
			TestActiveObjectsService second = Add<TestActiveObjectsService>("MoreTestButtons", ("_protoBtn", button));
			Assert.False(second.gameObject);
			Assert.Same(service, TestActiveObjectsService.Instance);
		}
	}
}

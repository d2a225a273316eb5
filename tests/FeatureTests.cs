/*
 * Checks how FeatureManager decides whether a feature is allowed, how its indexer finds or adds
 * entries in the private featureData list, and how a lesson is stored by name. Two tests reach
 * private fields by reflection, so renaming featureData or value breaks them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HardCore.Unity.Types;
using Squid.Gameplay;
using Squid.Tutorial;
using UnityEngine;
using Xunit;

public class FeatureTests : LevelTest
{
	[Fact]
	public void FeaturesWaitForTheirLessonWhileTutorialsRun()
	{
		FeatureManager features = Get<FeatureManager>("GameFlow");
		// Through the host command, Ink stays disallowed in the built level until the Ink lesson
		// is marked done in the TutorialManager; the answer comes back as text.
		Assert.Equal("=> False", Do("FeatureManager IsAllowed Ink"));
		Get<TutorialManager>("GameFlow")[Lesson.Ink] = true;
		Assert.Equal("=> True", Do("FeatureManager IsAllowed Ink"));
		Get<TutorialManager>("GameFlow")[Lesson.Ink] = false;
		// With AfterTutorialAlwaysEditor and the lesson undone, Ink stays disallowed; a null
		// lesson allows it, and so does turning tutorials off globally.
		features[Feature.Ink].Allowed = FeatureAllowed.AfterTutorialAlwaysEditor;
		Assert.False(features.IsAllowed(Feature.Ink));
		features[Feature.Ink].Lesson.Value = null;
		Assert.True(features.IsAllowed(Feature.Ink));
		features[Feature.Ink].Lesson.Value = Lesson.Ink;
		MetaGame.EnabledTutorials = false;
		Assert.True(features.IsAllowed(Feature.Ink));
		MetaGame.EnabledTutorials = true;
		// A manager on its own GameObject, apart from GameFlow, allows Ink even with AfterTutorial
		// and an undone lesson.
		FeatureManager alone = new GameObject("Alone").AddComponent<FeatureManager>();
		alone[Feature.Ink].Allowed = FeatureAllowed.AfterTutorial;
		alone[Feature.Ink].Lesson.Value = Lesson.Ink;
		Assert.True(alone.IsAllowed(Feature.Ink));
	}

	[Fact]
	public void IndexerAddsAMissingFeatureAndDropsDuplicates()
	{
		FeatureManager features = new GameObject("Features").AddComponent<FeatureManager>();
		FeatureData boost = features[Feature.Boost];
		// Entries are added straight to the private list, past the indexer, to make a duplicate
		// Boost; the next lookup must return the first Boost, drop the later copy and keep Ink.
		List<FeatureData> list = (List<FeatureData>)typeof(FeatureManager).GetField("featureData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(features);
		list.Add(new FeatureData(Feature.Ink));
		list.Add(new FeatureData(Feature.Boost));
		Assert.Same(boost, features[Feature.Boost]);
		Assert.Equal(new[] { Feature.Boost, Feature.Ink }, list.Select(d => d.Feature));
	}

	[Fact]
	public void LessonKeepsItsSavedName()
	{
		FieldInfo saved = typeof(NullableEnumSavedAsString<Lesson>).GetField("value", BindingFlags.Instance | BindingFlags.NonPublic);
		LessonSavedAsString lesson = new LessonSavedAsString(Lesson.Boost);
		Assert.Equal("Boost", saved.GetValue(lesson));
		Assert.Equal(Lesson.Boost, lesson.Value);
		// A saved name with no matching Lesson member reads back as null, as does a
		// default-constructed one.
		saved.SetValue(lesson, "Swim");
		Assert.Null(lesson.Value);
		Assert.Null(new LessonSavedAsString().Value);
	}
}

/*
 * Wraps a nullable tutorial lesson that is serialized as a string, with constructors for empty and
 * set values.
 */
using HardCore.Unity;
using System;

namespace Squid.Gameplay {
	[Serializable]
	public class LessonSavedAsString : HardCore.Unity.Types.NullableEnumSavedAsString<Tutorial.Lesson>
	{
		public LessonSavedAsString() {}
		public LessonSavedAsString(Tutorial.Lesson lesson) : base(lesson) {}
	}
}

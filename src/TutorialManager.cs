/*
 * Records lesson completion in PlayerPrefs under LessonComplete plus the lesson name, where 1
 * means done.
 */
using UnityEngine;
using Squid.Tutorial;

public class TutorialManager : MonoBehaviour
{
	public bool this[Lesson lesson]
	{
		get { return PlayerPrefs.GetInt("LessonComplete" + lesson, 0) == 1; }
		set { PlayerPrefs.SetInt("LessonComplete" + lesson, value ? 1 : 0); }
	}
}

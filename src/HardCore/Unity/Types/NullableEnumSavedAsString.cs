/*
 * Stores an optional enum as its member name, empty for null; on reading, any string that is not a
 * defined name of T gives null.
 */
using System;
using UnityEngine;

namespace HardCore.Unity.Types
{
	[Serializable]
	public class NullableEnumSavedAsString<T> where T : struct, Enum
	{
		[SerializeField]
		private string value = string.Empty;
		
		public NullableEnumSavedAsString() {}
		
		public NullableEnumSavedAsString(T value)
		{
			Value = value;
		}
		
		public T? Value
		{
			get { return Enum.IsDefined(typeof(T), value) ? (T)Enum.Parse(typeof(T), value) : (T?)null; }
			set { this.value = value.HasValue ? value.Value.ToString() : string.Empty; }
		}
	}
}

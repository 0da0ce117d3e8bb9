// Stand-in for the Unity engine's Transform: a parent/child hierarchy with local position, rotation
// and scale, and world values derived from them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentT;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform value)
		{
			// Unity refuses a parent that is this transform or one of its descendants, but this
			// stub makes no such check.
			if (parentT != null) parentT.children.Remove(this);
			parentT = value;
			if (value != null) value.children.Add(this);
			EngineLoop.Refresh(gameObject);
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition); }
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 s = parentT.lossyScale;
				Vector3 p = Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
				localPosition = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }

		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}

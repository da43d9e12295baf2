// Stands in for the Unity engine: Transform. The world position is kept, so a child moves with its
// parent by the parent's movement; rotation and scale are the object's own.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 _position;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Quaternion rotation { get; set; }
		public Vector3 localScale { get; set; }

		public Transform()
		{
			rotation = Quaternion.identity;
			localScale = Vector3.one;
		}

		public Vector3 position
		{
			get { return _position; }
			set
			{
				Vector3 delta = value - _position;
				_position = value;
				foreach (Transform child in children) child.position += delta;
			}
		}

		public Vector3 localPosition
		{
			// The local position is only the offset from the parent's position, unlike Unity,
			// which also undoes the parent's rotation and scale.
			get { return _parent == null ? _position : _position - _parent.position; }
			set { position = _parent == null ? value : _parent.position + value; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				if (value != null && value.root.gameObject.isPrefab)
				{
					foreach (Transform t in GetComponentsInChildren<Transform>(true))
					{
						Engine.objects.Remove(t.gameObject);
						foreach (Component c in t.gameObject.components) Engine.components.Remove(c);
					}
				}
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = (worldPosition - position).normalized;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}
}

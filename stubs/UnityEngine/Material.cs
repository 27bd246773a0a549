// Stand-in for Unity's Material: keeps the shader values set on it, so they can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps float and texture properties in dictionaries; the copy constructor copies the name and
	/// both maps.
	/// </summary>
	public class Material : Object
	{
		private Dictionary<string, float> floats = new Dictionary<string, float>();

		private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material()
		{
		}

		public Material(Material source)
		{
			this.name = source.name;
			this.floats = new Dictionary<string, float>(source.floats);
			this.textures = new Dictionary<string, Texture>(source.textures);
		}

		public void SetFloat(string property, float value)
		{
			this.floats[property] = value;
		}

		public float GetFloat(string property)
		{
			float v;
			return this.floats.TryGetValue(property, out v) ? v : 0f;
		}

		public void SetTexture(string property, Texture texture)
		{
			this.textures[property] = texture;
		}

		public Texture GetTexture(string property)
		{
			Texture t;
			return this.textures.TryGetValue(property, out t) ? t : null;
		}
	}
}

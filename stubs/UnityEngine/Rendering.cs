// Part of the engine stand-in: Unity's cameras, GUI elements, renderers, materials, textures and lights (state only, nothing drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the state of cameras, GUI elements, renderers, materials, textures and lights, and
	/// works out screen rects and camera rays from transforms and the screen size; nothing is
	/// drawn.
	/// </summary>
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;

		/// <summary>
		/// In this stub this is always the whole screen, unlike Unity, where it follows the
		/// camera's normalized viewport rect.
		/// </summary>
		public Rect pixelRect
		{
			get { return new Rect(0f, 0f, Screen.width, Screen.height); }
		}

		float m_Aspect = -1f;

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f; }
			set { m_Aspect = value; }
		}

		// The enabled, active camera tagged "MainCamera", first created first.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
				{
					if (c.enabled && Engine.Live(c) && c.gameObject.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		// Half sizes of the view at distance 1.
		Vector2 HalfView()
		{
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector2 half = HalfView();
			Vector3 a = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, 1f);
			Vector3 dir = transform.rotation * a;
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect()
		{
			return new Rect();
		}

		public Rect GetScreenRect(Camera camera)
		{
			return GetScreenRect();
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}

		public bool HitTest(Vector3 screenPosition, Camera camera)
		{
			return HitTest(screenPosition);
		}
	}

	// Placed as the engine does: the transform's position is the centre in viewport units (0..1), its
	// scale the size as a fraction of the screen, and pixelInset moves and grows that rect in pixels.
	public sealed class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = Screen.width, h = Screen.height;
			Rect inset = pixelInset;
			return new Rect(p.x * w - s.x * w * 0.5f + inset.x, p.y * h - s.y * h * 0.5f + inset.y, s.x * w + inset.width, s.y * h + inset.height);
		}
	}

	public sealed class GUIText : GUIElement
	{
		Material m_Material;

		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; }
		public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
		public Vector2 pixelOffset { get; set; }
		public Color color { get; set; } = Color.white;

		public Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material((Shader)null);
				}
				return m_Material;
			}
			set { m_Material = value; }
		}

		// An estimate: glyphs half as wide as the font size, anchored at the transform's viewport position.
		public override Rect GetScreenRect()
		{
			string[] lines = (text ?? string.Empty).Split('\n');
			int longest = 0;
			foreach (string l in lines)
			{
				longest = Math.Max(longest, l.Length);
			}
			float size = fontSize > 0 ? fontSize : 16f;
			float width = longest * size * 0.5f, height = lines.Length * size;
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
			int col = (int)anchor % 3, row = (int)anchor / 3;
			x -= col * width * 0.5f;
			y -= (2 - row) * height * 0.5f;
			return new Rect(x, y, width, height);
		}
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = string.Empty;
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object
	{
		internal int m_Width = 64;
		internal int m_Height = 64;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}
	}

	public class Cubemap : Texture
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
		}

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material[] m_Shared = new Material[0];
		[NonSerialized]
		bool m_Instanced;
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		// The first use makes this renderer's own copies, as the engine does.
		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { m_Shared = new[] { value }; m_Instanced = true; }
		}

		public Material[] materials
		{
			get
			{
				if (!m_Instanced)
				{
					for (int i = 0; i < m_Shared.Length; i++)
					{
						if (m_Shared[i] != null)
						{
							m_Shared[i] = (Material)Object.Instantiate(m_Shared[i]);
						}
					}
					m_Instanced = true;
				}
				return (Material[])m_Shared.Clone();
			}
			set { m_Shared = value == null ? new Material[0] : (Material[])value.Clone(); m_Instanced = true; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public sealed class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public Texture cookie { get; set; }
	}
}

/*
 * On Awake, replaces the renderer's material with an alpha-blended transparent shader built from
 * inline source, then applies the texture loaded from Resources at the _texture path.
 */
using UnityEngine;
using System.Collections;

public class TextureComponent : MonoBehaviour
{
	//Path of texture
	public	string		_texture;
	public	bool		allowColorAnimation;
	
	void Awake ()
	{
		if (!allowColorAnimation)
		{
			// The shader blends by source alpha, turns off culling, lighting and depth writes, and
			// multiplies the texture by the vertex color. The else branch builds a material from
			// the same source.
			renderer.material = new Material 
			(
				 "Shader \"Alpha Blended\" {Properties {\t_MainTex (\"Particle Texture\", 2D) = \"white\" {}}Category {\tTags { \"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }" +
				"Blend SrcAlpha OneMinusSrcAlpha\tCull Off Lighting Off ZWrite Off Fog { Color (0,0,0,0) }BindChannels {\t\tBind \"Color\", color\t\tBind \"Vertex\", vertex\t\tBind \"TexCoord\", texcoord }\tSubShader {\tPass {\tSetTexture [_MainTex] {\tcombine texture * primary\t}\t}}}}"
			);
		}
		else
		{
			renderer.material = new Material 
			(
				 "Shader \"Alpha Blended\" {Properties {\t_MainTex (\"Particle Texture\", 2D) = \"white\" {}}Category {\tTags { \"Queue\"=\"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }" +
				"Blend SrcAlpha OneMinusSrcAlpha\tCull Off Lighting Off ZWrite Off Fog { Color (0,0,0,0) }BindChannels {\t\tBind \"Color\", color\t\tBind \"Vertex\", vertex\t\tBind \"TexCoord\", texcoord }\tSubShader {\tPass {\tSetTexture [_MainTex] {\tcombine texture * primary\t}\t}}}}"
			);
		}
		
		// If the load finds nothing, the cast yields null and mainTexture is set to null.
		renderer.material.mainTexture = (Texture)Resources.Load(_texture);
	}
	
	void Update ()
	{
	}
}

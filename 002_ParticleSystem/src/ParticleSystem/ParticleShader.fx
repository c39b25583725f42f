// Particle effect embedded in the library as ParticleSystem.ParticleShader.fx (ParticleRenderer).
// faceCamera: each vertex holds the particle centre; the corner is spread out in view space from
// its angle and size (TEXCOORD1), so the quad always faces the camera.
// align: the vertices are already in world space (ParticleRenderer.RenderParticleAlign).

float4x4 view;
float4x4 projection;
texture diffuseTexture;

sampler diffuseSampler = sampler_state
{
	Texture = <diffuseTexture>;
	MinFilter = Linear;
	MagFilter = Linear;
	MipFilter = Linear;
	AddressU = Clamp;
	AddressV = Clamp;
};

struct VS_OUTPUT
{
	float4 position : POSITION;
	float2 uv : TEXCOORD0;
	float4 color : COLOR0;
};

VS_OUTPUT FaceCameraVS(float3 position : POSITION, float2 uv : TEXCOORD0,
					   float2 angleSize : TEXCOORD1, float4 color : COLOR0)
{
	VS_OUTPUT output;
	// The same corner as RenderParticleAlign: (sin - cos, cos + sin) times the size.
	float s = sin(angleSize.x);
	float c = cos(angleSize.x);
	float4 viewPosition = mul(float4(position, 1), view);
	viewPosition.xy += float2(s - c, c + s) * angleSize.y;
	output.position = mul(viewPosition, projection);
	output.uv = uv;
	output.color = color;
	return output;
}

VS_OUTPUT AlignVS(float3 position : POSITION, float2 uv : TEXCOORD0,
				  float4 color : COLOR0, float3 alignment : NORMAL)
{
	VS_OUTPUT output;
	output.position = mul(mul(float4(position, 1), view), projection);
	output.uv = uv;
	output.color = color;
	return output;
}

float4 ParticlePS(float2 uv : TEXCOORD0, float4 color : COLOR0) : COLOR0
{
	return tex2D(diffuseSampler, uv) * color;
}

technique faceCamera
{
	pass P0
	{
		VertexShader = compile vs_2_0 FaceCameraVS();
		PixelShader = compile ps_2_0 ParticlePS();
	}
}

technique align
{
	pass P0
	{
		VertexShader = compile vs_2_0 AlignVS();
		PixelShader = compile ps_2_0 ParticlePS();
	}
}

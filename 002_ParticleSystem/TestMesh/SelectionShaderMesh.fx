// Placeholder for the test program's mesh effect (WeaponMesh): a textured mesh lit by one
// directional light plus ambient.

float4x4 viewProj;
float4x4 world;
float4x4 viewInverse;
texture diffuseTexture;
float4 lightDir;
float4 lightColor;
float4 lightAmbient;
float4 materialDiffuse;

sampler diffuseSampler = sampler_state
{
	Texture = <diffuseTexture>;
	MinFilter = Linear;
	MagFilter = Linear;
	MipFilter = Linear;
};

struct VS_OUTPUT
{
	float4 position : POSITION;
	float2 uv : TEXCOORD0;
	float4 color : COLOR0;
};

VS_OUTPUT MeshVS(float3 position : POSITION, float3 normal : NORMAL, float2 uv : TEXCOORD0)
{
	VS_OUTPUT output;
	float3 worldNormal = normalize(mul(normal, (float3x3)world));
	float light = saturate(dot(worldNormal, -normalize(lightDir.xyz)));
	output.position = mul(mul(float4(position, 1), world), viewProj);
	output.uv = uv;
	output.color = materialDiffuse * (lightAmbient + lightColor * light);
	return output;
}

float4 MeshPS(float2 uv : TEXCOORD0, float4 color : COLOR0) : COLOR0
{
	return tex2D(diffuseSampler, uv) * color;
}

technique Mesh
{
	pass P0
	{
		VertexShader = compile vs_2_0 MeshVS();
		PixelShader = compile ps_2_0 MeshPS();
	}
}

// Effect of the gui renderer (MDXRenderer): draws the gui's textured, coloured quads.
// Positions are gui units (origin top-left, y down); scales maps them to clip space.

texture Texture;
float2 scales;

sampler TextureSampler = sampler_state
{
	Texture = <Texture>;
	MinFilter = Linear;
	MagFilter = Linear;
	MipFilter = None;
	AddressU = Clamp;
	AddressV = Clamp;
};

struct VS_INPUT
{
	float2 position : POSITION0;
	float2 uv : TEXCOORD0;
	float4 color : COLOR0;
};

struct VS_OUTPUT
{
	float4 position : POSITION0;
	float2 uv : TEXCOORD0;
	float4 color : COLOR0;
};

VS_OUTPUT TransformVS(VS_INPUT input)
{
	VS_OUTPUT output;
	output.position = float4(input.position.x * scales.x - 1.0f, 1.0f - input.position.y * scales.y, 0.0f, 1.0f);
	output.uv = input.uv;
	output.color = input.color;
	return output;
}

float4 TransformPS(VS_OUTPUT input) : COLOR0
{
	return tex2D(TextureSampler, input.uv) * input.color;
}

technique TransformTechnique
{
	pass P0
	{
		VertexShader = compile vs_2_0 TransformVS();
		PixelShader = compile ps_2_0 TransformPS();
	}
}

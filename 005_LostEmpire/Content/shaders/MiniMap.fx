// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float2 Offset;
float2 Scales;
texture Texture;
float4 Blank() : COLOR { return 0; }
technique TransformTechnique { pass P0 { PixelShader = compile ps_2_0 Blank(); } }
technique TransformTechniqueWhite { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

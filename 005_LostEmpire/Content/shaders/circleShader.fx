// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float4x4 viewProjection;
float4x4 world;
float4 circleColor;
float circleRadius;
texture circleTexture;
float4 Blank() : COLOR { return 0; }
technique textured { pass P0 { PixelShader = compile ps_2_0 Blank(); } }
technique stencil { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

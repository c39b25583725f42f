// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float4x4 worldMatrices[10];
float4x4 viewProj;
float4 lightDirPlanetTex;
float4 lightColor;
float4 lightAmbient;
texture planetTexture;
texture skyTexture;
float time;
float4 skyColorSkyTex;
float4 Blank() : COLOR { return 0; }
technique PlanetShaderInstanced { pass P0 { PixelShader = compile ps_2_0 Blank(); } }
technique PlanetShaderSingle { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

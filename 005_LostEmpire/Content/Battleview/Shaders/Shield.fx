// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float4x4 viewProj;
float4x4 world;
float4x4 viewInverse;
texture diffuseTexture;
float3 lightDir;
float4 lightColor;
float4 lightAmbient;
float4 materialDiffuse;
float globalAlpha;
float globalScroll;
float4 Blank() : COLOR { return 0; }
technique Main { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

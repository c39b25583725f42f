// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float4x4 viewProj;
float4x4 world;
float4x4 viewInverse;
float4 lightDir;
float4 lightDir1;
float4 lightDir2;
float4 lightColor;
float4 lightColor1;
float4 lightColor2;
float4 lightAmbient;
float4 materialSpecular;
float shininess;
texture diffuseTexture;
float4 materialDiffuse;
float4 Blank() : COLOR { return 0; }
technique diffuse { pass P0 { PixelShader = compile ps_2_0 Blank(); } }
technique transparent { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

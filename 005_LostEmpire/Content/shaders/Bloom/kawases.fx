// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float ExposureLevel;
texture FullResMap;
texture RenderMap;
float fIteration;
float4 pixelSize;
float4 Blank() : COLOR { return 0; }
technique Bloom { pass P0 { PixelShader = compile ps_2_0 Blank(); } }
technique ScaleBuffer { pass P0 { PixelShader = compile ps_2_0 Blank(); } }
technique Screenblit { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

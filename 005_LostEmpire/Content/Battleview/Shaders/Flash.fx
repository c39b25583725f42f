// Placeholder effect: declares the parameters and techniques the game sets; it draws nothing of its own.
float globalAlpha;
float4 Blank() : COLOR { return 0; }
technique Main { pass P0 { PixelShader = compile ps_2_0 Blank(); } }

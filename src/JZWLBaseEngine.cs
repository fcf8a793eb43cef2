// The engine's former name, which some scripts still use: the same class as PrireLin.ZALMERIOBaseEngine.
global using JZWLBaseEngine = PrireLin.ZALMERIOBaseEngine;

namespace Microsoft.VisualBasic.PowerPacks { }

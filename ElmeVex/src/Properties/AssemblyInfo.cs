using System.Runtime.CompilerServices;
using DaldeRix.Skins;
using ElmeVex;

// The skin editor finds the form to edit through this attribute and builds it with MainForm(true).
[assembly: AssemblyMainSkinForm(typeof(MainForm))]
[assembly: InternalsVisibleTo("ElmeVex.Tests")]

/*
 * Declares the search modes, object kinds and preset layouts that the tuner tree uses.
 */
using System.Windows.Forms;
using IniFiles;
using MinoBex;

namespace ElmeVex.Diseq
{    
    internal enum EObjectFindMode { Full, AnyDevice, OnlyPosition, FirstLnb }
    
    internal enum EObjID { Base, LNB, Switch, Positioner, Manager, Tuner }     
    
    internal enum EGraphPresset { OnlyLnb = 0, Switch = 2, Positioner = 3, Custom = 255 }     
}

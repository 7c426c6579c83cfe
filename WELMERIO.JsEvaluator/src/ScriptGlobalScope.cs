/*
 * A JScript global scope sharing an existing scope's engine, which can register the WELMERIO
 * package with that engine.
 */
using Microsoft.JScript;
using System.Runtime.CompilerServices;
using Microsoft.JScript.Vsa;
 
 
 
 
[CompilerGlobalScope]
public class ScriptGlobalScope : GlobalScope
{
public ScriptGlobalScope (GlobalScope e) : base (e, e.engine)
  {
  }
public  object RegisterPackage ()
  {  
      Package.JScriptPackage("WELMERIO", engine);
      return null;
  }
 
}

// Stand-in for Microsoft.JScript: only the members that WELMERIO.JsEvaluator calls.
// Script evaluation is handed on to the Jint interpreter; the stack frames keep the locals the caller reads back.
using System;
using System.Collections.Generic;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
    public enum JSFunctionAttributeEnum { None = 0, HasStackFrame = 8 }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public class JSFunctionAttribute : Attribute
    {
        public JSFunctionAttribute(JSFunctionAttributeEnum value) { }
    }

    public interface INeedEngine
    {
        VsaEngine GetEngine();
        void SetEngine(VsaEngine engine);
    }

    public class ScriptObject
    {
        public VsaEngine engine;
    }

    public class GlobalScope : ScriptObject
    {
        public GlobalScope(GlobalScope parent, VsaEngine engine) { this.engine = engine; }
    }

    public sealed class JSLocalField
    {
        public readonly string Name;
        public readonly int Slot;
        public JSLocalField(string name, RuntimeTypeHandle handle, int slotNumber)
        {
            Name = name;
            Slot = slotNumber;
        }
    }

    public class StackFrame : ScriptObject
    {
        public object[] localVars;

        public static void PushStackFrameForMethod(object thisObj, JSLocalField[] fields, VsaEngine engine)
        {
            StackFrame frame = new StackFrame { engine = engine, localVars = new object[fields.Length] };
            engine.PushScriptObject(frame);
        }
    }

    public static class Package
    {
        public static void JScriptPackage(string rootName, VsaEngine engine) { }
    }

    public static class Eval
    {
        /// <summary>
        /// Runs the code on a new Jint engine on each call and ignores engine and unsafeOption. The
        /// script therefore neither sees nor sets the locals of the pushed stack frames, as JScript
        /// eval in that engine's scope would.
        /// </summary>
        public static object JScriptEvaluate(object source, object unsafeOption, VsaEngine engine)
        {
            string code = source as string;
            if (code == null) return source;
            Jint.Native.JsValue value = new Jint.Engine().Execute(code).GetCompletionValue();
            return value.IsUndefined() || value.IsNull() ? null : value.ToObject();
        }
    }

    public static class Convert
    {
        public static string ToString(object value, bool explicitOK)
        {
            if (value == null) return explicitOK ? "undefined" : null;
            if (value is double d) return Jint.Runtime.TypeConverter.ToString(d);   // ECMAScript number text, whatever the culture
            if (value is bool b) return b ? "true" : "false";
            return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace Microsoft.JScript.Vsa
{
    public class VsaEngine
    {
        private readonly Stack<ScriptObject> _scopes = new Stack<ScriptObject>();

        public static VsaEngine CreateEngineWithType(RuntimeTypeHandle callingTypeHandle)
        {
            return new VsaEngine();
        }

        public void PushScriptObject(ScriptObject obj) { _scopes.Push(obj); }

        public ScriptObject ScriptObjectStackTop() { return _scopes.Peek(); }

        public ScriptObject PopScriptObject() { return _scopes.Pop(); }
    }
}

/*
 * Evaluates a JScript expression string and returns its result as a string, using a JScript engine
 * created on first use unless one is set through INeedEngine. Eval pushes a stack frame holding
 * the expression and the return value, evaluates, copies the values through the frame's local
 * slots, and pops the frame in finally.
 */
using Microsoft.JScript;

namespace WELMERIO.JsEvaluator;

[System.Serializable]
public class Evaluator : INeedEngine
{
    /// <summary>
    /// Not serialized, so after deserialization it is null and GetEngine creates a new engine.
    /// </summary>
    [System.NonSerialized]
    private global::Microsoft.JScript.Vsa.VsaEngine _engine;

    public Evaluator()
    {
        d();
    }

    private void d()
    {
    }

    [JSFunction(JSFunctionAttributeEnum.HasStackFrame)]
    public virtual string Eval(string expr)
    {
        string text = null;
        // Slot 0 holds expr and slot 1 the return value; the frame stays on the engine's stack
        // until the finally block pops it.
        StackFrame.PushStackFrameForMethod(this, new JSLocalField[2]
        {
            new JSLocalField("expr", typeof(string).TypeHandle,
                0),
            new JSLocalField("return value", typeof(string).TypeHandle,
                1)
        }, ((INeedEngine)this).GetEngine());
        try
        {
            object[] localVars = ((StackFrame)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).localVars;
            localVars[0] = expr;
            localVars[1] = text;
            string result = Convert.ToString(global::Microsoft.JScript.Eval.JScriptEvaluate(expr, null, ((INeedEngine)this).GetEngine()), true);
            localVars = ((StackFrame)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).localVars;
            expr = Convert.ToString(localVars[0], true);
            text = Convert.ToString(localVars[1], true);
            text = result;
            localVars = ((StackFrame)((INeedEngine)this).GetEngine().ScriptObjectStackTop()).localVars;
            localVars[0] = expr;
            localVars[1] = text;
        }
        finally
        {
            ((INeedEngine)this).GetEngine().PopScriptObject();
        }

        return text;
    }

    global::Microsoft.JScript.Vsa.VsaEngine INeedEngine.GetEngine()
    {
        if (_engine == null)
        {
            _engine = global::Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(Evaluator).TypeHandle);
        }

        return _engine;
    }

    void INeedEngine.SetEngine(global::Microsoft.JScript.Vsa.VsaEngine e)
    {
        _engine = e;
    }
}

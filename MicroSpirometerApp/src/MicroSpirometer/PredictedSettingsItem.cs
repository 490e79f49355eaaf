/*
 * Two classes each pair a type value with a display name, and ToString returns only the name, so a
 * control that lists these items by ToString shows Name while code reads Type from the selected
 * item.
 */
using System;
using FenvoRo.Spirometry.Interpretations;
using MicroSpirometer.Settings;

namespace MicroSpirometer
{
    public class PredictedSetItem
    {
        public PredictedSetType Type;
        public string Name;

        public PredictedSetItem(PredictedSetType type, string name)
        {
            Type = type;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class InterpretationSchemeItem
    {
        public InterpretationSource Type;
        public string Name;

        public InterpretationSchemeItem(InterpretationSource type, string name)
        {
            Type = type;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

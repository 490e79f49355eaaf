/*
 * Pairs an InterpretationType result with the InterpretationSource it came from; the constructor
 * sets both, and both stay writable through their properties afterwards.
 */
namespace FenvoRo.Spirometry.Interpretations
{
    public class Interpretation
    {
        InterpretationSource source;
        InterpretationType value;

        public Interpretation(InterpretationSource source, InterpretationType value)
        {
            this.source = source;
            this.value = value;
        }

        public InterpretationSource Source
        {
            get {return source;}
            set {source = value;}
        }

        public InterpretationType Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}

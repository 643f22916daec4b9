/*
 * Base for settings stubs that report their own validity and carry a dirty flag, which starts set
 * and is cleared by MarkClean.
 */
using System.Xml.Serialization;

namespace VelroVia.FaxOut.Serialization.UserSettings
{
    public abstract class AbstractValidatableStub
    {
        private bool _isDirty = true;
        [XmlIgnore]
        public abstract bool IsValid { get; }
        [XmlIgnore]
        public bool IsDirty { get { return _isDirty; } }

        public void MarkClean()
        {
            _isDirty = false;
        }

        public void MarkDirty()
        {
        }

    }
}

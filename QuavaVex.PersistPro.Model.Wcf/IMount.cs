/*
 * Common mount contract: a read-only id plus an editable name and note.
 */
using System;

namespace QuavaVex.PersistPro.Model
{
    public interface IMount
    {
        Guid Id { get; }
        string Name { get; set; }
        string Note { get; set; }
        string TypeDisplayName { get; }
    }
}

/*
 * Describes a named filter by its description and the set of file extensions it covers.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.UX.Util
{
    public interface FileExtensionFilter
    {
        String Name { get; }
        String Description { get; }
        String[] Extensions { get; }
    }
}

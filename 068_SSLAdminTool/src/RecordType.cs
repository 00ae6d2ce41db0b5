/*
 * Kinds of server entry; UNS also marks entries from stores without record types.
 */
namespace SSLAdminTool
{
    public enum RecordType { GDG, PM, UNS, NONE, IMW }
}

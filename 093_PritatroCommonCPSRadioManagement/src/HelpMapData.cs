/*
 * Holds an identifier paired with a URL as two public fields.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class HelpMapData
    {
        public string Id;
        public string Url;            
    }   
}

/*
 * Carries an import password and whether one is required.
 */
namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class ImportParameter
    {
        public string Password;
        public bool IsPasswordRequired = true;
    }
}

/*
 * Maps an entity type to its validator. The type's full name is an appSettings key whose value
 * names an IValidator class, which is created through its parameterless constructor; a missing or
 * empty setting returns null.
 */
using System;
using System.Configuration;
using DomainObjects.Interfaces;

namespace DomainObjects.Helpers
{
    public class ValidatorHelper
    {
        public static IValidator GetValidator(Type type)
        {
            string validatorTypeName = GetValidatorName(type.FullName);

            if (string.IsNullOrEmpty(validatorTypeName))
                return null;

            // Type.GetType resolves a name that is not assembly-qualified only in the calling
            // assembly or mscorlib.
            Type t = Type.GetType(validatorTypeName);
            IValidator validator = (IValidator) Activator.CreateInstance(t);

            return validator;
        }

        private static string GetValidatorName(string entityFullName)
        {
            return ConfigurationManager.AppSettings[entityFullName];
        }
    }
}

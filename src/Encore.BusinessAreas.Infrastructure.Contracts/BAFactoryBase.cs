using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Encore.Exception;

namespace Encore.BusinessAreas.Infrastructure.Contracts
{
    /// <summary>
    /// Creates the implementations of a business area's interfaces, loaded by assembly and class
    /// name from the types that the derived factory registers.
    /// </summary>
    public abstract class BAFactoryBase
    {
        /// <summary>
        /// Names the class, and the assembly that holds it, that implements an interface.
        /// </summary>
        public class TypeDefinition
        {
            /// <summary>
            /// Name of the assembly that holds the class.
            /// </summary>
            public string AssemblyName { get; set; }

            /// <summary>
            /// Full name of the class.
            /// </summary>
            public string ClassName { get; set; }

            /// <summary>
            /// The interface that the class implements.
            /// </summary>
            public Type Interface { get; set; }
        }

        /// <summary>
        /// The types that this factory creates.
        /// </summary>
        protected abstract IEnumerable<TypeDefinition> RegisterSupportedTypes();

        /// <summary>
        /// Creates the class registered for the interface T.
        /// </summary>
        public T GetObject<T>()
        {
            var definition = RegisterSupportedTypes().FirstOrDefault(d => d.Interface == typeof(T));
            if (definition == null)
            {
                throw new EncoreNetException("No type is registered for " + typeof(T).FullName);
            }
            var type = Assembly.Load(new AssemblyName(definition.AssemblyName)).GetType(definition.ClassName, true);
            return (T)Activator.CreateInstance(type);
        }
    }
}

/*
 * Exception type for recipe-list errors, with three constructors that each pass their arguments
 * straight to NMException.
 */
using System;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class RecipeListException : NMException
    {
        public RecipeListException () : base ()
        {
        }

        public RecipeListException (string message) : base (message)
        {
        }

        public RecipeListException (string message, Exception e) : base (message, e)
        {
        }
    }
}

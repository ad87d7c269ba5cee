/*
 * An image whose Uri returns its FileName unchanged, used for product image links.
 */
using System;

namespace CydeRo.Core
{
    public class SingleSizeImage : RecipeImage
    {
        public override string Uri
        {
            get
            {
                return FileName;
            }
        }
    }
}

/*
 * Holds a settable name, given at construction or assigned later.
 */
namespace CydeRo.Core
{
    public class ImageResource
    {
        public string Name { get; set; }

        /// <summary>
        /// Leaves Name null until it is assigned.
        /// </summary>
        public ImageResource()
        {

        }

        public ImageResource(string name)
        {
            Name = name;
        }
    }
}

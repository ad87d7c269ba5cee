/*
 * A recipe image that Json.NET fills with a file name, a size code and a resolution code. Uri
 * builds the download address from a configured format string. SizeCode has the form
 * "<aspect>_<width>", and the two parts are parsed into the nested enums. Each enum member carries
 * an attribute, and the extension methods read those attributes by reflection to get numeric
 * ratios, pixel widths and platform density names. The constructor resolves the configuration
 * service from the Mvx container, so that service must be registered before Json.NET creates any
 * RecipeImage.
 */
using System;
using System.Reflection;

using MvvmCross.Platform;

using Newtonsoft.Json;

using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class RecipeImage
    {
        /// <summary>
        /// Member names must match the first part of SizeCode exactly, because TryParse is called
        /// without ignoreCase. The attribute holds the ratio as a float.
        /// </summary>
        public enum ImageAspectRatioCode
        {
            [ImageAspectRatio(1.0f)]
            R01,
            [ImageAspectRatio(1.3333f)]
            R02,
            [ImageAspectRatio(2.0f)]
            R03
        }

        /// <summary>
        /// Each code holds a scale factor, an Android density qualifier and an iOS file suffix. The
        /// iOS suffix is empty for the 1.5 and 4.0 factors.
        /// </summary>
        public enum ImageResolutionCode
        {
            [ImageResolution(1.0f, "mdpi", "@1x")]
            X0010,
            [ImageResolution(1.5f, "hdpi", "")]
            X0015,
            [ImageResolution(2.0f, "xhdpi", "@2x")]
            X0020,
            [ImageResolution(3.0f, "xxhdpi", "@3x")]
            X0030,
            [ImageResolution(4.0f, "xxxhdpi", "")]
            X0040
        }

        /// <summary>
        /// Undefined maps to width 1 and is the fallback that WidthSizeCode returns. The other
        /// members must match the second part of SizeCode exactly.
        /// </summary>
        public enum ImageWidthSizeCode
        {
            [ImageWidthSize(1)] Undefined,
            [ImageWidthSize(120)] V001,
            [ImageWidthSize(200)] V002,
            [ImageWidthSize(400)] V003,
            [ImageWidthSize(600)] V004,
            [ImageWidthSize(1600)] V005,
        }

        /// <summary>
        /// The attribute constructors are internal, so only this assembly can apply these
        /// attributes.
        /// </summary>
        public class ImageAspectRatioAttribute : Attribute
        {
            internal ImageAspectRatioAttribute(float value)
            {
                Value = value;
            }

            public float Value { get; private set; }
        }

        public class ImageWidthSizeAttribute : Attribute
        {
            internal ImageWidthSizeAttribute(int value)
            {
                Value = value;
            }

            public int Value { get; private set; }
        }

        public class ImageResolutionAttribute : Attribute
        {
            internal ImageResolutionAttribute(float factorValue, string androidValue, string iosValue)
            {
                FactorValue = factorValue;
                AndroidValue = androidValue;
                IOSValue = iosValue;
            }

            public float FactorValue { get; private set; }
            public string AndroidValue { get; private set; }
            public string IOSValue { get; private set; }
        }

        private readonly IConfigurationService _configurationService;

        public RecipeImage()
        {
            // The service is resolved in the constructor, not passed in, so every instance,
            // including each one Json.NET creates, needs the Mvx container already set up.
            _configurationService = Mvx.Resolve<IConfigurationService>();
        }

        [JsonProperty(PropertyName = "BildFilename")]
        public string FileName { get; set; }

        [JsonProperty(PropertyName = "GroessenCode")]
        public string SizeCode { get; set; }

        /// <summary>
        /// Json.NET's default enum handling accepts either a member name such as "X0020" or its
        /// integer value.
        /// </summary>
        [JsonProperty(PropertyName = "AufloesungsCode")]
        public ImageResolutionCode ResolutionCode { get; set; }

        [JsonIgnore]
        public virtual string Uri
        {
            // Computed on every read by putting FileName into the {0} slot of the configured
            // format. For example, the format "img/{0}" with "a.jpg" gives "img/a.jpg". A null
            // FileName formats as empty.
            get { return String.Format(_configurationService.RecipeImageUrlFormatString, FileName); }
        }

        [JsonIgnore]
        public ImageAspectRatioCode AspectRatioCode
        {
            get
            {
                ImageAspectRatioCode result;
                // For SizeCode "R02_V003", Split('_')[0] is "R02", which parses to R02. A code
                // with no underscore, or with an unknown first part, falls back to R01.
                if (!String.IsNullOrWhiteSpace(SizeCode) && SizeCode.Contains("_") && Enum.TryParse(SizeCode.Split('_')[0], out result))
                {
                    return result;
                }

                return ImageAspectRatioCode.R01;
            }
        }

        [JsonIgnore]
        public ImageWidthSizeCode WidthSizeCode
        {
            get
            {
                ImageWidthSizeCode result;
                // For "R02_V003", the second part "V003" parses to V003, which is width 400. For
                // "R02_", the second part is empty, TryParse fails, and the result is Undefined.
                if (!String.IsNullOrWhiteSpace(SizeCode) && SizeCode.Contains("_") && Enum.TryParse(SizeCode.Split('_')[1], out result))
                {
                    return result;
                }

                return ImageWidthSizeCode.Undefined;
            }
        }
    }

    public static class ImageEnumsExtensions
    {
        /// <summary>
        /// Finds the public static field whose name is value.ToString() and returns its custom
        /// attribute of type A. It returns null if that member has no such attribute.
        /// </summary>
        static A GetAttribute<E, A>(this E value) where A : Attribute
        {
            return value.GetType().GetRuntimeField(value.ToString()).GetCustomAttribute<A>();
        }

        /// <summary>
        /// These typed wrappers fix the generic arguments. For example,
        /// ImageWidthSizeCode.V003.GetAttribute().Value gives 400, and
        /// ImageResolutionCode.X0020.GetAttribute().AndroidValue gives "xhdpi".
        /// </summary>
        public static RecipeImage.ImageAspectRatioAttribute GetAttribute(this RecipeImage.ImageAspectRatioCode value)
        {
            return value.GetAttribute<RecipeImage.ImageAspectRatioCode, RecipeImage.ImageAspectRatioAttribute>();
        }

        public static RecipeImage.ImageWidthSizeAttribute GetAttribute(this RecipeImage.ImageWidthSizeCode value)
        {
            return value.GetAttribute<RecipeImage.ImageWidthSizeCode, RecipeImage.ImageWidthSizeAttribute>();
        }

        public static RecipeImage.ImageResolutionAttribute GetAttribute(this RecipeImage.ImageResolutionCode value)
        {
            return value.GetAttribute<RecipeImage.ImageResolutionCode, RecipeImage.ImageResolutionAttribute>();
        }
    }
}

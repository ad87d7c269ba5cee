/*
 * Defines a fixed table of recipe search categories as static readonly fields. Each field is built
 * once from three things: an integer code, a MultilingualString holding a German and a French
 * label, and either an ImageResource name or null. The fields are created when the class is first
 * used and are then shared, so every read returns the same instance. All 39 codes are distinct.
 * The first 22 in declaration order run consecutively from 2650000 to 2650021, and the rest sit in
 * higher, gapped ranges. Only 12 of the categories carry an image.
 */
using System.Collections.Generic;
using QuasaDex.Resources.Core;

namespace CydeRo.Core
{
    /// <summary>
    /// Holds only static fields and has no members that list them together, so a caller that needs
    /// several categories has to name each field itself. Every MultilingualString here gets a fresh
    /// dictionary with exactly two keys, LanguageCode.De and LanguageCode.Fr, and no category
    /// supplies any other language.
    /// </summary>
    public static class Categories
    {
        /// <summary>
        /// Code 2650000 starts the consecutive run that ends with Vegetables at 2650021. The third
        /// argument is null, so Fish carries no image resource and is described only by its two
        /// labels.
        /// </summary>
        public static readonly RecipeSearchCategory Fish = new RecipeSearchCategory(
                2650000,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Fisch" },
                            { LanguageCode.Fr, "Poisson" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Meat is the first of the 12 categories built with an ImageResource. The literal
        /// "search_meat" is the only link to that image, so it must stay in step with the image's
        /// resource name.
        /// </summary>
        public static readonly RecipeSearchCategory Meat = new RecipeSearchCategory(
            2650001,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Fleisch" },
                            { LanguageCode.Fr, "Viande" }
                        }
                    ),
                new ImageResource("search_meat")
            );

        /// <summary>
        /// Code 2650002, with no image. The two labels are plain nouns and are stored as given for
        /// each language.
        /// </summary>
        public static readonly RecipeSearchCategory Fruit = new RecipeSearchCategory(
            2650002,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Früchte" },
                            { LanguageCode.Fr, "Fruits" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Poultry (2650003) and Chicken (2650019) have overlapping labels but distinct codes and
        /// distinct instances, and nothing in this class links them.
        /// </summary>
        public static readonly RecipeSearchCategory Poultry = new RecipeSearchCategory(
            2650003,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Geflügel" },
                            { LanguageCode.Fr, "Volaille" }
                        }
                    ),
                null
                );

        /// <summary>
        /// The combined label separates its parts with " / " in both languages. Vegetables
        /// (2650021) and Salad (2650116) are separate categories with their own codes, so changing
        /// them does not affect this 2650004 entry.
        /// </summary>
        public static readonly RecipeSearchCategory VegetablesOrSalad = new RecipeSearchCategory(
            2650004,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Gemüse / Salat" },
                            { LanguageCode.Fr, "Légumes / Salades" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650005, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Legumes = new RecipeSearchCategory(
            2650005,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Hülsenfrüchte" },
                            { LanguageCode.Fr, "Légumineuses" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650006. Both labels list three groups separated by " / ", and Potatos (2650115) is
        /// a separate category with its own code.
        /// </summary>
        public static readonly RecipeSearchCategory PotatoOrCerealOrBakedGoods = new RecipeSearchCategory(
            2650006,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Kartoffeln / Getreide / Teigwaren" },
                            { LanguageCode.Fr, "Pommes de terre / Céréales / Pâtes" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650007, one of the categories with an image. The image name "search_cheese" refers
        /// to only one of the three groups that the labels name.
        /// </summary>
        public static readonly RecipeSearchCategory DairyOrCheeseOrEggs = new RecipeSearchCategory(
            2650007,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Milchprodukte / Käse / Eier" },
                            { LanguageCode.Fr, "Produits laitiers / Fromage / Œufs" }
                        }
                    ),
                new ImageResource("search_cheese")
            );

        /// <summary>
        /// Code 2650008, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory SideDish = new RecipeSearchCategory(
            2650008,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Beilagen" },
                            { LanguageCode.Fr, "Garniture" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650009. The German and French labels are the same string, and the image is
        /// "search_dessert".
        /// </summary>
        public static readonly RecipeSearchCategory Dessert = new RecipeSearchCategory(
            2650009,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Dessert" },
                            { LanguageCode.Fr, "Dessert" }
                        }
                    ),
                new ImageResource("search_dessert")
            );

        /// <summary>
        /// Code 2650010, with no image. The German label ends in "&amp; Co." and the French one in
        /// "&amp; Co" without a final dot.
        /// </summary>
        public static readonly RecipeSearchCategory DipsOrSaucesOrSpicedButter = new RecipeSearchCategory(
            2650010,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Dips / Saucen / Gewürzbutter & Co." },
                            { LanguageCode.Fr, "Dip / sauce / beurre aux herbes & Co" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650011, with no image. The German label lists two terms while the French label is
        /// a single term. Apero, declared next, is a separate category with its own code.
        /// </summary>
        public static readonly RecipeSearchCategory AperoOrFingerfood = new RecipeSearchCategory(
            2650011,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Apéro / Fingerfood" },
                            { LanguageCode.Fr, "Amuse-gueule" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650012. This shorter Apéro category has identical labels in both languages and,
        /// unlike AperoOrFingerfood, an image ("search_apero").
        /// </summary>
        public static readonly RecipeSearchCategory Apero = new RecipeSearchCategory(
            2650012,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Apéro" },
                            { LanguageCode.Fr, "Apéro" }
                        }
                    ),
                new ImageResource("search_apero")
            );

        /// <summary>
        /// Code 2650013, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Pastry = new RecipeSearchCategory(
            2650013,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Gebäck" },
                            { LanguageCode.Fr, "Patisserie salée et sucrée" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650014, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Beverage = new RecipeSearchCategory(
            2650014,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Getränk" },
                            { LanguageCode.Fr, "Boisson" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650015, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory MainDish = new RecipeSearchCategory(
            2650015,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Hauptspeise" },
                            { LanguageCode.Fr, "Plat principal" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650016, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Soup = new RecipeSearchCategory(
            2650016,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Suppe" },
                            { LanguageCode.Fr, "Soupe" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650017, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Starter = new RecipeSearchCategory(
            2650017,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Vorspeise" },
                            { LanguageCode.Fr, "Entrée" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650018. Both labels are the same word and there is no image.
        /// </summary>
        public static readonly RecipeSearchCategory Pizza = new RecipeSearchCategory(
            2650018,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Pizza" },
                            { LanguageCode.Fr, "Pizza" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650019. Both labels are "Poulet", and there is no image.
        /// </summary>
        public static readonly RecipeSearchCategory Chicken = new RecipeSearchCategory(
            2650019,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Poulet" },
                            { LanguageCode.Fr, "Poulet" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650020, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Pasta = new RecipeSearchCategory(
            2650020,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Pasta-Gerichte" },
                            { LanguageCode.Fr, "Pâtes" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650021 ends the consecutive run. The next declared code jumps to 2650051, so codes
        /// cannot be derived from declaration position.
        /// </summary>
        public static readonly RecipeSearchCategory Vegetables = new RecipeSearchCategory(
            2650021,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Gemüse" },
                            { LanguageCode.Fr, "Légumes" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650051, with the image "search_cookie". From here the codes are gapped: 2650051,
        /// 2650053, then 2650061 onward.
        /// </summary>
        public static readonly RecipeSearchCategory Cookie = new RecipeSearchCategory(
            2650051,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Guetzli" },
                            { LanguageCode.Fr, "Biscuits" }
                        }
                    ),
                new ImageResource("search_cookie")
            );

        /// <summary>
        /// Code 2650053, with identical labels in both languages and the image
        /// "search_cakes_and_co".
        /// </summary>
        public static readonly RecipeSearchCategory CakesAndCo = new RecipeSearchCategory(
            2650053,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Cakes & Co." },
                            { LanguageCode.Fr, "Cakes & Co." }
                        }
                    ),
                new ImageResource("search_cakes_and_co")
            );

        /// <summary>
        /// Code 2650061, with the image "search_glutenfree".
        /// </summary>
        public static readonly RecipeSearchCategory Glutenfree = new RecipeSearchCategory(
            2650061,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Glutenfrei" },
                            { LanguageCode.Fr, "Sans gluten" }
                        }
                    ),
                new ImageResource("search_glutenfree")
            );

        /// <summary>
        /// Vegetarian (2650064) is declared before Vegan (2650063) and LactoseFree (2650062), so
        /// declaration order here runs against code order.
        /// </summary>
        public static readonly RecipeSearchCategory Vegetarian = new RecipeSearchCategory(
            2650064,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "vegetarisch" },
                            { LanguageCode.Fr, "Végétarien" }
                        }
                    ),
                new ImageResource("search_vegetarian")
            );

        /// <summary>
        /// Code 2650063, with the image "search_vegan". Both labels begin in lowercase, as does the
        /// German label of Vegetarian.
        /// </summary>
        public static readonly RecipeSearchCategory Vegan = new RecipeSearchCategory(
            2650063,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "vegan" },
                            { LanguageCode.Fr, "végétalien" }
                        }
                    ),
                new ImageResource("search_vegan")
            );

        /// <summary>
        /// Code 2650062. The literal passed to ImageResource is "search_lactosfree" exactly, and it
        /// must match the image's resource name character for character.
        /// </summary>
        public static readonly RecipeSearchCategory LactoseFree = new RecipeSearchCategory(
            2650062,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Lactosefrei" },
                            { LanguageCode.Fr, "Sans lactose" }
                        }
                    ),
                new ImageResource("search_lactosfree")
            );

        /// <summary>
        /// Code 2650065, with an image. Express (2650069) is a separate category without one.
        /// </summary>
        public static readonly RecipeSearchCategory QuickAndEasy = new RecipeSearchCategory(
            2650065,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Schnell & Einfach" },
                            { LanguageCode.Fr, "Simple & rapide" }
                        }
                    ),
                new ImageResource("search_quick_and_easy")
            );

        /// <summary>
        /// Code 2650068, the last category in declaration order that has an image. Codes 2650066
        /// and 2650067 are not used in this class.
        /// </summary>
        public static readonly RecipeSearchCategory LightDish = new RecipeSearchCategory(
            2650068,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Leichte Gerichte" },
                            { LanguageCode.Fr, "Minceur" }
                        }
                    ),
                new ImageResource("search_light_dishes")
            );

        /// <summary>
        /// Code 2650069, with identical labels and no image. No category declared from here to the
        /// end has an image.
        /// </summary>
        public static readonly RecipeSearchCategory Express = new RecipeSearchCategory(
            2650069,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Express" },
                            { LanguageCode.Fr, "Express" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650070, with no image. The French label starts in lowercase.
        /// </summary>
        public static readonly RecipeSearchCategory Inexpensive = new RecipeSearchCategory(
            2650070,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Preiswert" },
                            { LanguageCode.Fr, "pas cher" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650071, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory CanBePrepared = new RecipeSearchCategory(
            2650071,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Kann vorbereitet werden" },
                            { LanguageCode.Fr, "peut être préparé" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650111 starts the last consecutive run, 2650111 to 2650116.
        /// </summary>
        public static readonly RecipeSearchCategory Simple = new RecipeSearchCategory(
            2650111,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Leicht" },
                            { LanguageCode.Fr, "facile" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650112, with no image and a lowercase French label.
        /// </summary>
        public static readonly RecipeSearchCategory Medium = new RecipeSearchCategory(
            2650112,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Mittel" },
                            { LanguageCode.Fr, "moyen" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650113, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Rice = new RecipeSearchCategory(
            2650113,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Reis" },
                            { LanguageCode.Fr, "riz" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650114, with no image.
        /// </summary>
        public static readonly RecipeSearchCategory Bread = new RecipeSearchCategory(
            2650114,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Brot" },
                            { LanguageCode.Fr, "pain" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650115, with no image. It is separate from the combined PotatoOrCerealOrBakedGoods
        /// category (2650006).
        /// </summary>
        public static readonly RecipeSearchCategory Potatos = new RecipeSearchCategory(
            2650115,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Kartoffeln" },
                            { LanguageCode.Fr, "Pommes de terre" }
                        }
                    ),
                null
                );

        /// <summary>
        /// Code 2650116 is the highest code and the last field. This category has no image.
        /// </summary>
        public static readonly RecipeSearchCategory Salad = new RecipeSearchCategory(
            2650116,
                new MultilingualString
                    (
                        new Dictionary<LanguageCode, string>
                        {
                            { LanguageCode.De, "Salat" },
                            { LanguageCode.Fr, "Salades" }
                        }
                    ),
                null
                );
    }
}

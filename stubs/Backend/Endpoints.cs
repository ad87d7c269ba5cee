// Stand-in for the app's recipe backend: the SOA calls under /v1.3 and the web calls under /{de|fr}/Api, as the app builds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CydeRo.Backend
{
    /// <summary>
    /// Serves the backend's HTTP calls from three shared services: Data holds the recipes and
    /// screens, Store holds per-user state such as unlocks, views, favourites, notes and accounts,
    /// and Tokens issues and reads bearer tokens. Most handlers run in the same order. They resolve
    /// the caller from the Authorization header and answer 401 if that fails, then look up the
    /// requested item and answer 404 or 400 if it is absent, and finally build JSON in Data's
    /// shapes.
    /// </summary>
    public class Endpoints
    {
        /// <summary>Role names the app reads as a premium subscription: they open every recipe.</summary>
        private static readonly string[] PremiumRoles = { "CyvaVio Zeitung", "Journal CyvaVio" };

        /// <summary>Role names the app reads as a gluten-free subscription: they open the gluten-free recipes.</summary>
        private static readonly string[] GlutenfreeRoles = { "CyvaVio Zeitung «Glutenfrei»", "Journal CyvaVio  «Sans gluten»", "Glutenfrei leben", "Vivre sans gluten" };

        /// <summary>
        /// This is the longest Terms string RecipeSearch accepts; a longer one is answered 400
        /// before any splitting or matching.
        /// </summary>
        private const int SearchTermLimit = 50;

        private readonly Data _data;
        private readonly Store _store;
        private readonly Tokens _tokens;
        private readonly ILogger _log;

        public Endpoints(Data data, Store store, Tokens tokens, ILogger log)
        {
            _data = data;
            _store = store;
            _tokens = tokens;
            _log = log;
        }

        /// <summary>
        /// Routes are relative to their group, so GET /v1.3/Version reaches the first handler. The
        /// web group's {lang} segment binds by name to the lang parameter of ResetPassword,
        /// Register and ConfirmRegister.
        /// </summary>
        public void Map(WebApplication app)
        {
            var soa = app.MapGroup("/v1.3");
            soa.MapGet("/Version", () => Json(_data.Version));
            soa.MapPost("/AppAuthentication", AppAuthentication);
            soa.MapPost("/Authentication", UserAuthentication);
            soa.MapGet("/Recipe", RecipeDetails);
            soa.MapGet("/RecipeSearch", RecipeSearch);
            soa.MapGet("/RecipeList", RecipeList);
            soa.MapGet("/SimilarRecipes", SimilarRecipes);
            soa.MapGet("/LastViewedRecipes", LastViewedRecipes);
            soa.MapPost("/UnlockRecipe", UnlockRecipe);
            soa.MapGet("/Screen", Screen);
            soa.MapGet("/MyFavoriteLists", FavoriteLists);
            soa.MapGet("/MyFavoriteList", FavoriteList);
            soa.MapPost("/MyFavoriteList", SaveFavoriteList);
            // Adding and removing a favourite share one handler; the flag tells SetFavorite
            // whether to read the form (POST) or the query string (DELETE).
            soa.MapPost("/RecipeInMyFavoriteList", (HttpRequest req) => SetFavorite(req, true));
            soa.MapDelete("/RecipeInMyFavoriteList", (HttpRequest req) => SetFavorite(req, false));
            soa.MapGet("/MyRecipeNotes", GetNote);
            soa.MapPost("/MyRecipeNotes", SetNote);
            soa.MapDelete("/MyRecipeNotes", DeleteNote);

            // The {lang} segment has no route constraint, so any value reaches the handlers. They
            // answer 404 unless it is exactly "de" or "fr", which is case-sensitive, unlike
            // Data.Lang.
            var web = app.MapGroup("/{lang}/Api");
            web.MapPost("/ResetPassword", ResetPassword);
            web.MapPost("/RegisterLight", Register);
            web.MapPost("/ConfirmRegisterLight", ConfirmRegister);
        }

        // ---- helpers ----

        private static IResult Json(JToken token) =>
            Results.Content(token.ToString(Formatting.None), "application/json; charset=utf-8");

        /// <summary>
        /// A request without a form content type reads as an empty form, so every field lookup
        /// comes back missing (null when cast to string) instead of throwing, and the handler's own
        /// checks then reject it.
        /// </summary>
        private static async Task<IFormCollection> Form(HttpRequest req) =>
            req.HasFormContentType ? await req.ReadFormAsync() : FormCollection.Empty;

        /// <summary>An int parameter; a missing one gives the default, a malformed one a FormatException (answered 400).</summary>
        private static int Int(string value, int? missing = null) =>
            string.IsNullOrEmpty(value) && missing.HasValue ? missing.Value : int.Parse(value ?? throw new FormatException());

        /// <summary>
        /// Any lang other than "fr" gets the German text, the same fallback Data.Lang uses.
        /// </summary>
        private static string Text(string lang, string de, string fr) => lang == "fr" ? fr : de;

        /// <summary>The caller of the request's Bearer token; null when it has none or an invalid one.</summary>
        private Caller Auth(HttpRequest req)
        {
            // For a request with no Authorization header this gives an empty string, so the
            // StartsWith check below also covers the missing case.
            var header = req.Headers.Authorization.ToString();
            // The scheme match ignores case. The token is the text after the seven characters of
            // "Bearer ", trimmed, and Tokens.Read's result is returned as is.
            return header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? _tokens.Read(header.Substring(7).Trim()) : null;
        }

        /// <summary>
        /// A caller whose IsUser is false reads as no caller here, so the per-user endpoints answer
        /// such tokens with 401.
        /// </summary>
        private Caller AuthUser(HttpRequest req)
        {
            var caller = Auth(req);
            return caller != null && caller.IsUser ? caller : null;
        }

        /// <summary>The backend's lock decision for one recipe and one caller.</summary>
        private bool DetailsActive(JObject recipe, Caller caller) =>
            (bool)recipe["free"]
            || caller.Roles.Any(PremiumRoles.Contains)
            || (caller.Roles.Any(GlutenfreeRoles.Contains) && Data.Categories(recipe).Contains(Data.GlutenfreeCategoryOid))
            || _store.IsUnlocked(caller.UserId, (string)recipe["id"]);

        /// <summary>
        /// Every list-shaped response builds its recipes here, so detailsActive is decided per
        /// request for that caller. The caller must not be null, since DetailsActive reads its
        /// Roles.
        /// </summary>
        private JObject Item(JObject recipe, Caller caller, string lang) =>
            Data.RecipeItem(recipe, lang, DetailsActive(recipe, caller));

        /// <summary>A RecipeSearchResult of the recipes paged by Pos and Count; count is the number of all hits.</summary>
        private JObject Page(IList<JObject> recipes, HttpRequest req, Caller caller, string lang)
        {
            // Pos defaults to 0 and Count to 30, and a non-numeric value throws FormatException,
            // which BackendServer's middleware answers with 400. For example, 75 hits with Pos 60
            // and Count 30 give hits 61 to 75, with more false because 90 < 75 is false, and count
            // 75.
            int pos = Int(req.Query["Pos"], 0), count = Int(req.Query["Count"], 30);
            // Negative paging values go down the same exception path, so they also end as 400
            // rather than being clamped.
            if (pos < 0 || count < 0)
            {
                throw new FormatException();
            }
            // count reports all hits, not the page size. A Pos beyond the end gives an empty
            // recipes array with more false.
            return new JObject
            {
                ["recipes"] = new JArray(recipes.Skip(pos).Take(count).Select(r => Item(r, caller, lang))),
                ["more"] = pos + count < recipes.Count,
                ["count"] = recipes.Count,
            };
        }

        /// <summary>
        /// Each favourite's id is looked up in Data; ids that Data does not know are dropped from
        /// the list rather than failing it.
        /// </summary>
        private JObject FavoriteListJson(FavoriteList list, Caller caller, string lang) => new JObject
        {
            ["id"] = list.Id,
            ["name"] = list.Name,
            ["description"] = list.Description,
            ["recipes"] = new JArray(_store.Favorites(list)
                .Select(f => new { Recipe = _data.FindRecipe(f.Key), Added = f.Value })
                .Where(f => f.Recipe != null)
                .Select(f =>
                {
                    var item = Item(f.Recipe, caller, lang);
                    // The time the recipe was added is sent in round-trip ISO 8601 format.
                    item["timestamp"] = f.Added.ToString("o");
                    return item;
                })),
        };

        // ---- authentication ----

        private async Task<IResult> AppAuthentication(HttpRequest req)
        {
            // Only names listed under channels in the data file are accepted, and the token issued
            // is bound to that channel.
            var channel = (string)(await Form(req))["Channel"];
            if (!_data.Channels.Contains(channel))
            {
                return Results.Unauthorized();
            }
            return Json(new JObject { ["token"] = _tokens.ForApp(channel) });
        }

        private async Task<IResult> UserAuthentication(HttpRequest req)
        {
            var form = await Form(req);
            // The username is trimmed before lookup, but the password is compared exactly with an
            // ordinal string comparison.
            var user = _store.FindUser(((string)form["Username"])?.Trim());
            // Signing in also needs a valid bearer token, such as the one AppAuthentication
            // issues, so the calls must come in that order. Every failed check gives the same 401
            // without saying which one failed.
            if (Auth(req) == null || user == null || user.Password != (string)form["Password"])
            {
                return Results.Unauthorized();
            }
            return Json(new JObject { ["token"] = _tokens.ForUser(user) });
        }

        // ---- recipes ----

        private IResult RecipeDetails(HttpRequest req)
        {
            var caller = Auth(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var recipe = _data.FindRecipe(req.Query["oid"]);
            if (recipe == null)
            {
                return Results.NotFound();
            }
            // Only user callers get a viewing history; the view is recorded before the response is
            // built, so LastViewedRecipes sees it at once.
            if (caller.IsUser)
            {
                _store.Viewed(caller.UserId, (string)recipe["id"]);
            }
            return Json(_data.RecipeDetails(recipe, Data.Lang(req.Query["languageCode"])));
        }

        private IResult RecipeSearch(HttpRequest req)
        {
            var caller = Auth(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var q = req.Query;
            var lang = Data.Lang(q["languageCode"]);
            if (!string.IsNullOrEmpty(q["oid"]))
            {
                // A non-empty oid bypasses every other filter. The result is a one-item page for a
                // known id, or an empty page otherwise, still paged by Pos and Count.
                var byOid = _data.FindRecipe(q["oid"]);
                return Json(Page(byOid == null ? new List<JObject>() : new List<JObject> { byOid }, req, caller, lang));
            }

            var text = (string)q["Terms"] ?? "";
            if (text.Length > SearchTermLimit)
            {
                return Results.BadRequest();
            }
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs
            // of spaces. A blank or missing Terms therefore gives no terms and matches every
            // recipe on text.
            var terms = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // CategoryOIDs may repeat in the query, and every value must parse as int. A recipe
            // must carry all the listed categories (Except leaves nothing), not just one of them.
            var categories = q["CategoryOIDs"].Select(c => Int(c)).ToList();
            // A missing value or 0 disables that bound, and both bounds are inclusive. For
            // example, min 20 and max 45 keep a recipe of 30 minutes and drop one of 50.
            int min = Int(q["CookingTimeMin"], 0), max = Int(q["CookingTimeMax"], 0);
            // Total time is the default; only the literal "false" (any case) restricts the
            // comparison to the active times as Data.Minutes counts them.
            var total = !string.Equals(q["cookingTimeIsTotal"], "false", StringComparison.OrdinalIgnoreCase);

            var hits = _data.Recipes.Where(r =>
            {
                var searchText = Data.SearchText(r, lang);
                var minutes = Data.Minutes(r, total);
                return terms.All(t => searchText.Contains(t, StringComparison.OrdinalIgnoreCase))
                    && !categories.Except(Data.Categories(r)).Any()
                    && (min <= 0 || minutes >= min) && (max <= 0 || minutes <= max);
            });
            // Sort 1 (relevance): recipes whose title holds more of the terms come first.
            var ranked = hits.OrderByDescending(r => terms.Count(t =>
                ((string)Data.Localize(r["title"], lang)).Contains(t, StringComparison.OrdinalIgnoreCase))).ToList();
            // OrderByDescending is stable, so recipes with equal title-hit counts keep their order
            // from the data file. The ranking covers all hits before Page cuts them.
            return Json(Page(ranked, req, caller, lang));
        }

        private IResult RecipeList(HttpRequest req)
        {
            var caller = Auth(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            // number is required: a missing or malformed one throws FormatException inside Int and
            // ends as 400, not 404.
            var list = _data.FindItemList(Int(req.Query["number"]));
            if (list == null)
            {
                return Results.NotFound();
            }
            var lang = Data.Lang(req.Query["languageCode"]);
            // Only listItems of type Recipe are returned, in list order, and ids that Data does
            // not know are skipped.
            return Json(new JObject
            {
                ["number"] = list["number"],
                ["title"] = Data.Localize(list["title"], lang),
                ["shortDescription"] = Data.Localize(list["shortDescription"], lang),
                ["recipes"] = new JArray(list["listItems"].Where(i => (string)i["type"] == "Recipe")
                    .Select(i => _data.FindRecipe((string)i["id"])).Where(r => r != null)
                    .Select(r => Item(r, caller, lang))),
            });
        }

        private IResult SimilarRecipes(HttpRequest req)
        {
            var caller = Auth(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var recipe = _data.FindRecipe(req.Query["RecipeOID"]);
            if (recipe == null)
            {
                return Results.NotFound();
            }
            var categories = Data.Categories(recipe);
            // Comparing references excludes the requested recipe itself. Recipes sharing no
            // category are dropped, and the rest rank by the number of shared categories, with
            // ties kept in data order. For example, with {1,2,3} requested, a recipe in {2,3} (2
            // shared) ranks before one in {3,9} (1 shared).
            var similar = _data.Recipes.Where(r => r != recipe)
                .Select(r => new { Recipe = r, Shared = Data.Categories(r).Intersect(categories).Count() })
                .Where(s => s.Shared > 0)
                .OrderByDescending(s => s.Shared)
                .Select(s => s.Recipe).ToList();
            return Json(Page(similar, req, caller, Data.Lang(req.Query["languageCode"])));
        }

        private IResult LastViewedRecipes(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            // Ids are kept in the order Store.LastViewed gives them, and ids Data lacks are
            // dropped before paging, so count covers only known recipes.
            var viewed = _store.LastViewed(caller.UserId).Select(_data.FindRecipe).Where(r => r != null).ToList();
            return Json(Page(viewed, req, caller, Data.Lang(req.Query["languageCode"])));
        }

        private async Task<IResult> UnlockRecipe(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var form = await Form(req);
            var recipe = _data.FindRecipe(form["RecipeOID"]);
            // UnlockTypeOID is parsed before the recipe check, so a missing or malformed type
            // gives 400 even for an unknown recipe. Its value is only written to the log.
            var unlockType = Int(form["UnlockTypeOID"]);
            if (recipe == null)
            {
                return Results.NotFound();
            }
            // The unlock is kept per user in Store, and DetailsActive reads it, so the recipe
            // shows as open for this user in later list responses.
            _store.Unlock(caller.UserId, (string)recipe["id"]);
            _log.LogInformation("Recipe {Oid} unlocked for user {User} (unlock type {Type})", (string)recipe["id"], caller.UserId, unlockType);
            return Results.Ok();
        }

        private IResult Screen(HttpRequest req)
        {
            var caller = Auth(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var q = req.Query;
            // ScreenOID is parsed as int and compared with the long screenOID values in Data.
            var screen = _data.FindScreen(Int(q["ScreenOID"]));
            if (screen == null)
            {
                return Results.NotFound();
            }
            var lang = Data.Lang(q["languageCode"]);
            var layouts = screen["layouts"].Select((layout, index) =>
            {
                var list = layout["itemList"];
                // The query decides which item types appear: an item is kept only when the query
                // parameter named after its type is "true" (any case). For example, ?Recipe=true
                // keeps recipe items and drops every other type.
                var items = list["listItems"]
                    .Where(i => string.Equals(q[(string)i["type"]], "true", StringComparison.OrdinalIgnoreCase))
                    .Select(i => new JObject
                    {
                        ["type"] = i["type"],
                        ["info"] = (string)i["type"] == "Recipe" ? Item(_data.FindRecipe((string)i["id"]), caller, lang) : Data.Localize(i["info"], lang),
                    }).ToList();
                // order is numbered from 1 over the kept items only, so filtered-out items leave
                // no gaps.
                for (var order = 0; order < items.Count; order++)
                {
                    items[order]["order"] = order + 1;
                }
                // position is the layout's 1-based index among the screen's layouts; a layout
                // whose items were all filtered out is still sent, with an empty listItems.
                return new JObject
                {
                    ["layoutOID"] = layout["layoutOID"],
                    ["layoutName"] = layout["layoutName"],
                    ["position"] = index + 1,
                    ["itemList"] = new JObject
                    {
                        ["title"] = Data.Localize(list["title"], lang),
                        ["number"] = list["number"],
                        ["shortDescription"] = Data.Localize(list["shortDescription"], lang),
                        ["listItems"] = new JArray(items),
                    },
                };
            });
            return Json(new JObject
            {
                ["screenOID"] = screen["screenOID"],
                ["screenName"] = Data.Localize(screen["screenName"], lang),
                ["layouts"] = new JArray(layouts),
            });
        }

        // ---- favourites ----

        private IResult FavoriteLists(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var lang = Data.Lang(req.Query["languageCode"]);
            // Each list is rendered with its recipes, so this one call returns all of the user's
            // lists in full.
            return Json(new JArray(_store.Lists(caller.UserId).Select(l => FavoriteListJson(l, caller, lang))));
        }

        private IResult FavoriteList(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            // id is required and scoped to the caller, because Store.List is asked with the
            // caller's user id; when no list comes back the answer is 404.
            var list = _store.List(caller.UserId, Int(req.Query["id"]));
            return list == null ? Results.NotFound() : Json(FavoriteListJson(list, caller, Data.Lang(req.Query["languageCode"])));
        }

        private async Task<IResult> SaveFavoriteList(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var form = await Form(req);
            // A missing id is passed to Store.SaveList as 0, and a null result gives 404. The
            // response is rendered in German, because this handler reads no languageCode.
            var list = _store.SaveList(caller.UserId, Int(form["id"], 0), form["name"], form["description"]);
            return list == null ? Results.NotFound() : Json(FavoriteListJson(list, caller, "de"));
        }

        private async Task<IResult> SetFavorite(HttpRequest req, bool isFavorite)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            string oid, listId;
            if (isFavorite)
            {
                // POST carries oid and MyFavoriteListId in the form, while DELETE carries them in
                // the query string.
                var form = await Form(req);
                oid = form["oid"];
                listId = form["MyFavoriteListId"];
            }
            else
            {
                oid = req.Query["oid"];
                listId = req.Query["MyFavoriteListId"];
            }
            // The list is checked before the recipe. An unknown list gives 404 even when the
            // recipe is unknown too, and an unknown recipe in a known list gives 400.
            var list = _store.List(caller.UserId, Int(listId));
            if (list == null)
            {
                return Results.NotFound();
            }
            if (_data.FindRecipe(oid) == null)
            {
                return Results.BadRequest();
            }
            _store.SetFavorite(list, oid, isFavorite);
            return Results.Ok();
        }

        // ---- notes ----

        private IResult GetNote(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var recipe = _data.FindRecipe(req.Query["oid"]);
            if (recipe == null)
            {
                return Results.BadRequest();
            }
            // A recipe with no note is answered 204 with no body. Otherwise oid is sent as a
            // number parsed from the recipe's id string, which needs numeric ids.
            var note = _store.Note(caller.UserId, (string)recipe["id"]);
            return note == null ? Results.NoContent() : Json(new JObject { ["oid"] = long.Parse((string)recipe["id"]), ["value"] = note });
        }

        private async Task<IResult> SetNote(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var form = await Form(req);
            var recipe = _data.FindRecipe(form["oid"]);
            if (recipe == null)
            {
                return Results.BadRequest();
            }
            // The Value field is passed as it comes, so a missing Value reaches Store.SetNote as
            // null, the same value DeleteNote uses.
            _store.SetNote(caller.UserId, (string)recipe["id"], form["Value"]);
            return Results.Ok();
        }

        private IResult DeleteNote(HttpRequest req)
        {
            var caller = AuthUser(req);
            if (caller == null)
            {
                return Results.Unauthorized();
            }
            var oid = (string)req.Query["oid"];
            // Unlike SetNote, the oid is not checked against Data. The answer follows the bool
            // Store.SetNote returns: false gives 400, and a missing oid also gives 400.
            return oid != null && _store.SetNote(caller.UserId, oid, null) ? Results.Ok() : Results.BadRequest();
        }

        // ---- web API: password and registration ----

        private async Task<IResult> ResetPassword(HttpRequest req, string lang)
        {
            // The language check comes first, so an unsupported route language gives 404 before
            // any token check.
            if (lang != "de" && lang != "fr")
            {
                return Results.NotFound();
            }
            if (Auth(req) == null)
            {
                return Results.Unauthorized();
            }
            var email = ((string)(await Form(req))["Email"])?.Trim();
            // An address Store does not know gives null here, and that case is still answered 200,
            // with status error in the JSON body rather than an HTTP error.
            var password = _store.ResetPassword(email);
            if (password == null)
            {
                return Json(new JObject { ["status"] = "error", ["msg"] = Text(lang, "Diese E-Mail-Adresse ist nicht registriert.", "Cette adresse e-mail n'est pas enregistrée."), ["info"] = null });
            }
            _log.LogInformation("Password reset for {Email}: new password {Password}", email, password);
            return Json(new JObject { ["status"] = "success", ["msg"] = null, ["info"] = Text(lang, "Wir haben dir ein neues Passwort geschickt.", "Nous t'avons envoyé un nouveau mot de passe.") });
        }

        /// <summary>
        /// A result of 0 gives status success, and any other value gives error. Register uses 1 for
        /// an existing account and 3 for invalid input.
        /// </summary>
        private static JObject RegisterResponse(int result, string msg, string info) =>
            new JObject { ["status"] = result == 0 ? "success" : "error", ["msg"] = msg, ["info"] = info, ["result"] = result };

        private async Task<IResult> Register(HttpRequest req, string lang)
        {
            if (lang != "de" && lang != "fr")
            {
                return Results.NotFound();
            }
            if (Auth(req) == null)
            {
                return Results.Unauthorized();
            }
            var form = await Form(req);
            var email = ((string)form["LoginEmail"])?.Trim() ?? "";
            var password = (string)form["Passwort"] ?? "";
            string firstName = form["Vorname"], lastName = form["Name"];
            var at = email.IndexOf('@');
            if (at < 1 || email.IndexOf('.', at) < 0)
            {
                return Json(RegisterResponse(3, Text(lang, "Die E-Mail-Adresse ist ungültig.", "L'adresse e-mail n'est pas valable."), null));
            }
            // The password needs at least 8 characters, at least one letter and at least one
            // non-letter. So "abcdefg1" passes, while "abcdefgh" and "12345678" fail.
            if (password.Length < 8 || !password.Any(char.IsLetter) || password.All(char.IsLetter))
            {
                return Json(RegisterResponse(3, Text(lang, "Das Passwort ist zu schwach.", "Le mot de passe est trop faible."), null));
            }
            // The checks run in a fixed order: e-mail, then password, then names, then duplicate
            // account. Only the first failing check's message is returned.
            if (string.IsNullOrWhiteSpace(firstName) || string.IsNullOrWhiteSpace(lastName))
            {
                return Json(RegisterResponse(3, Text(lang, "Vor- und Nachname fehlen.", "Le prénom et le nom manquent."), null));
            }
            if (_store.FindUser(email) != null)
            {
                return Json(RegisterResponse(1, Text(lang, "Konto existiert bereits\r\nFür diese E-Mail-Adresse gibt es schon ein Konto. Setze dein Passwort zurück.",
                    "Le compte existe déjà\r\nUn compte existe déjà pour cette adresse. Réinitialise ton mot de passe."), null));
            }
            // Store.StartRegistration returns the code the client must send to
            // ConfirmRegisterLight; here it goes only to the log.
            var code = _store.StartRegistration(email, password, firstName.Trim(), lastName.Trim());
            _log.LogInformation("Registration code for {Email}: {Code}", email, code);
            return Json(RegisterResponse(0, null, Text(lang, "Wir haben dir einen Code geschickt.", "Nous t'avons envoyé un code.")));
        }

        private async Task<IResult> ConfirmRegister(HttpRequest req, string lang)
        {
            if (lang != "de" && lang != "fr")
            {
                return Results.NotFound();
            }
            if (Auth(req) == null)
            {
                return Results.Unauthorized();
            }
            var form = await Form(req);
            // Both e-mail and code are trimmed. A null from Store.ConfirmRegistration is answered
            // with result 3 in a 200 response.
            var user = _store.ConfirmRegistration(((string)form["LoginEmail"])?.Trim(), ((string)form["Code"])?.Trim());
            return Json(user == null
                ? RegisterResponse(3, Text(lang, "Der Code ist ungültig.", "Le code n'est pas valable."), null)
                : RegisterResponse(0, null, Text(lang, "Dein Konto ist bereit.", "Ton compte est prêt.")));
        }
    }
}

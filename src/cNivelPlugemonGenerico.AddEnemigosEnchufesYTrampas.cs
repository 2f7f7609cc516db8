/*
 * Places enemies, magnets, plugs, bubbles, barriers, saws, spikes, water and cannons in a level by
 * taking objects from per-type pools. Each Add method uses the current count of a dinamic_ list as
 * the slot index and checks it against that type's MAX_ limit. When the matching static_ list has
 * no object at that index, it calls the CrearNuevo...Estatico method for that type. It then
 * appends the pooled object to the dinamic_ list, shifts its position right by horizontalLimit.X,
 * applies type-specific setup and any requested light, and adds it to listaObjetosBackLight.
 * Enemies are then recorded in dBaseExtendida.ListaEnemigosActivados; every other kind registers
 * itself through MetermeEnListaParaUpdatear as its final step.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using FarseerPhysics.Dynamics.Contacts;

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        /// <summary>
        /// Sets up the next slot of the enemy pool as a plant through ActivarPlantaCarnivora.
        /// Plants, small enemies and giants all draw from dinamic_listaEnemigos1, so the three
        /// methods share one MAX_ENEMIGOS_1 budget per level.
        /// </summary>
        protected void AddPlantaCarnivora(Vector2 pos, float scaleMultiplier, bool espejo, bool itemWithIlumination)
        {
            // The slot index is the number of enemies already placed, so the first enemy of a
            // level takes slot 0 and each later call takes the next one. This keeps the static_
            // and dinamic_ lists aligned by position.
            int indice = dinamic_listaEnemigos1.Count;

            // The check uses indice + 1 >= MAX_ENEMIGOS_1 (40), so the error is raised when the 40th item is
            // requested, and at most 39 items of a kind can be placed per level. For example, with
            // 39 already active, indice is 39 and 40 >= 40 stops the level.
            if (indice + 1 >= MAX_ENEMIGOS_1)
            {
                cFunctions.LanzarExcepcion("MAX_ENEMIGOS_1 es " + MAX_ENEMIGOS_1 + " > " + indice + " en nivel global " + index);
            }

            // When the static pool holds no object at this index, one more is created. The lookup
            // that follows reads static_listaEnemigos1[indice], so this step must come first.
            // Example: with 3 pooled objects and indice 3, 4 > 3 creates a fourth one.
            if (indice + 1 > static_listaEnemigos1.Count)
            {
                CrearNuevoEnemigo1Estatico();
            }

            // The object already stored at this slot of the static pool is the one that becomes
            // active. The activation call below is what configures it for this level.
            dinamic_listaEnemigos1.Add(static_listaEnemigos1[indice]);
            // The world position is the level position moved right by horizontalLimit.X, with Y
            // unchanged. Example: pos (100, 50) with horizontalLimit.X of 2000 gives (2100, 50).
            // ActivarPlantaCarnivora still receives the unshifted pos.
            dinamic_listaEnemigos1[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            dinamic_listaEnemigos1[indice].ActivarPlantaCarnivora(pos, scaleMultiplier, espejo);

            if (itemWithIlumination)
            {
                // The light is attached to the enemy itself. Its last float is 22 scaled by 0.5 +
                // 0.5 × NextDouble(), so it falls in [11, 22). A draw of 0.5 gives 22 × 0.75 =
                // 16.5, so each lit object gets its own value.
                dBaseExtendida.ActivarLuz(dinamic_listaEnemigos1[indice], 200.0f * Vector2.One, 310.0f * Vector2.One, Vector2.Zero, Color.LightYellow, "2", 0.8f, 1.0f, 999999.0f, 22.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }


            // The enemy is added to the back-light list first. ManejadorCachos then adds the
            // enemy's cachos to that same list. Finally the enemy is recorded in
            // ListaEnemigosActivados instead of calling MetermeEnListaParaUpdatear.
            listaObjetosBackLight.Add(dinamic_listaEnemigos1[indice]);
            dinamic_listaEnemigos1[indice].ManejadorCachos.AddCachosAListaDeBackLight(listaObjetosBackLight);
            dBaseExtendida.ListaEnemigosActivados.Add(dinamic_listaEnemigos1[indice]);
        }

        /// <summary>
        /// Uses the same slot, limit and pool steps as the plant method and the same enemy pool.
        /// Setup goes through ActivarPequeno, which receives type, pos, desp, speed and
        /// scaleMultiplier.
        /// </summary>
        protected void AddEnemigo1Manual(string type, Vector2 pos, float desp, float speed, float scaleMultiplier, bool itemWithIlumination)
        {
            int indice = dinamic_listaEnemigos1.Count;

            if (indice + 1 >= MAX_ENEMIGOS_1)
            {
                cFunctions.LanzarExcepcion("MAX_ENEMIGOS_1 es " + MAX_ENEMIGOS_1 + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaEnemigos1.Count)
            {
                CrearNuevoEnemigo1Estatico();
            }

            dinamic_listaEnemigos1.Add(static_listaEnemigos1[indice]);
            dinamic_listaEnemigos1[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // Like the plant, activation is given the unshifted pos, while Position2D has already
            // been set to the shifted one.
            dinamic_listaEnemigos1[indice].ActivarPequeno(type, pos, desp, speed, scaleMultiplier);

            if (itemWithIlumination)
            {
                dBaseExtendida.ActivarLuz(dinamic_listaEnemigos1[indice], 200.0f * Vector2.One, 310.0f * Vector2.One, Vector2.Zero, Color.LightYellow, "2", 0.8f, 1.0f, 999999.0f, 22.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }


            listaObjetosBackLight.Add(dinamic_listaEnemigos1[indice]);
            dinamic_listaEnemigos1[indice].ManejadorCachos.AddCachosAListaDeBackLight(listaObjetosBackLight);
            dBaseExtendida.ListaEnemigosActivados.Add(dinamic_listaEnemigos1[indice]);
        }

        /// <summary>
        /// Giants come from the same enemy pool and count against the same limit. Unlike the other
        /// two enemy methods, this one adds no cachos to the back-light list and attaches no light.
        /// </summary>
        protected void AddEnemigoGigante1Manual(string type, Vector2 pos, bool derecha, float speed, bool itemWithIlumination, int numFrames)
        {
            int indice = dinamic_listaEnemigos1.Count;

            if (indice + 1 >= MAX_ENEMIGOS_1)
            {
                cFunctions.LanzarExcepcion("MAX_ENEMIGOS_1 es " + MAX_ENEMIGOS_1 + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaEnemigos1.Count)
            {
                CrearNuevoEnemigo1Estatico();
            }

            dinamic_listaEnemigos1.Add(static_listaEnemigos1[indice]);
            dinamic_listaEnemigos1[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // LoadAllFrames is called only after ActivarGigante has received type, direction,
            // speed and numFrames, and the two calls stay in that order.
            dinamic_listaEnemigos1[indice].ActivarGigante(type, pos, derecha, speed, numFrames);
            dinamic_listaEnemigos1[indice].LoadAllFrames();   


            listaObjetosBackLight.Add(dinamic_listaEnemigos1[indice]);
            dBaseExtendida.ListaEnemigosActivados.Add(dinamic_listaEnemigos1[indice]);
        }

        /// <summary>
        /// Magnets get no light. The same 39-item limit
        /// applies.
        /// </summary>
        protected void AddIman(Vector2 pos)
        {
            int indice = dinamic_listaImanes.Count;

            // Every Add method uses this same test. It fires once indice + 1 reaches the limit, so
            // with a limit of N, slot N − 2 is the last one that passes.
            if (indice + 1 >= MAX_IMANES)
            {
                cFunctions.LanzarExcepcion("MAX_IMANES es " + MAX_IMANES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaImanes.Count)
            {
                CrearNuevoImanEstatico();
            }

            // Magnets use their own pool and limit. Besides the position, nothing else is
            // configured before the magnet joins the back-light list and registers for updates.
            dinamic_listaImanes.Add(static_listaImanes[indice]);
            dinamic_listaImanes[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            listaObjetosBackLight.Add(dinamic_listaImanes[indice]);
            dinamic_listaImanes[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddEnchufe(Vector2 pos)
        {
            int indice = dinamic_listaEnchufes.Count;

            if (indice + 1 >= MAX_ENCHUFES)
            {
                cFunctions.LanzarExcepcion("MAX_ENCHUFES es " + MAX_ENCHUFES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaEnchufes.Count)
            {
                CrearNuevoEnchufeEstatico();
            }

            dinamic_listaEnchufes.Add(static_listaEnchufes[indice]);
            dinamic_listaEnchufes[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // Both the plug and its Enchufe member are listed, so one call adds two entries to
            // listaObjetosBackLight.
            listaObjetosBackLight.Add(dinamic_listaEnchufes[indice]);
            listaObjetosBackLight.Add(dinamic_listaEnchufes[indice].Enchufe);
            dinamic_listaEnchufes[indice].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// Follows the same pooled-slot steps with its own dinamic_ and static_ lists and the
        /// MAX_ENCHUFES_SOBRECARGADORES limit.
        /// </summary>
        protected void AddEnchufeSobrecargador(Vector2 pos, bool itemWithIlumination)
        {
            int indice = dinamic_listaEnchufesSobrecargadores.Count;

            if (indice + 1 >= MAX_ENCHUFES_SOBRECARGADORES)
            {
                cFunctions.LanzarExcepcion("MAX_ENCHUFES_SOBRECARGADORES es " + MAX_ENCHUFES_SOBRECARGADORES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaEnchufesSobrecargadores.Count)
            {
                CrearNuevoEnchufeSobrecargadorEstatico();
            }

            dinamic_listaEnchufesSobrecargadores.Add(static_listaEnchufesSobrecargadores[indice]);
            dinamic_listaEnchufesSobrecargadores[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            if (itemWithIlumination)
            {
                // When a light is requested, two are attached: an OrangeRed one on the object
                // itself, and a LightYellow one on its PortalMaestro sized like the enemy lights.
                // Each gets its own random last value.
                dBaseExtendida.ActivarLuz(dinamic_listaEnchufesSobrecargadores[indice], 620.0f * Vector2.One, 420.0f * Vector2.One, Vector2.Zero, Color.OrangeRed, "2", 0.7f, 1.0f, 999999.0f, 22.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);

                dBaseExtendida.ActivarLuz(dinamic_listaEnchufesSobrecargadores[indice].PortalMaestro, 200.0f * Vector2.One, 310.0f * Vector2.One, Vector2.Zero, Color.LightYellow, "2", 0.8f, 1.0f, 999999.0f, 22.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }

            listaObjetosBackLight.Add(dinamic_listaEnchufesSobrecargadores[indice]);
            listaObjetosBackLight.Add(dinamic_listaEnchufesSobrecargadores[indice].PortalMaestro);

            // After the object and its PortalMaestro are listed, AddEnchufeAListaObjetosBackLight
            // lets the object add more entries of its own to the same list, so one call adds at
            // least two entries.
            dinamic_listaEnchufesSobrecargadores[indice].AddEnchufeAListaObjetosBackLight(listaObjetosBackLight);

            dinamic_listaEnchufesSobrecargadores[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddEnchufeEsclavizador(Vector2 pos, cPersonajeConCola personaje, bool itemWithIlumination)
        {
            int indice = dinamic_listaEnchufesEsclavizadores.Count;

            if (indice + 1 >= MAX_ENCHUFES_ESCLAVIZADORES)
            {
                cFunctions.LanzarExcepcion("MAX_ENCHUFES_ESCLAVIZADORES es " + MAX_ENCHUFES_ESCLAVIZADORES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaEnchufesEsclavizadores.Count)
            {
                CrearNuevoEnchufeEsclavizadorEstatico();
            }

            dinamic_listaEnchufesEsclavizadores.Add(static_listaEnchufesEsclavizadores[indice]);
            dinamic_listaEnchufesEsclavizadores[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // The personaje argument is stored on the object before any light or update
            // registration. AddEnchufeEsclavizador is the only method here that links a placed
            // object to a character.
            dinamic_listaEnchufesEsclavizadores[indice].Personaje = personaje;

            if (itemWithIlumination)
            {
                dBaseExtendida.ActivarLuz(dinamic_listaEnchufesEsclavizadores[indice], 620.0f * Vector2.One, 420.0f * Vector2.One, Vector2.Zero, Color.OrangeRed, "2", 0.7f, 1.0f, 999999.0f, 22.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
    
            }

            listaObjetosBackLight.Add(dinamic_listaEnchufesEsclavizadores[indice]);
            // As in AddEnchufe, the Enchufe member is listed next to its owner, so two back-light
            // entries are added per call.
            listaObjetosBackLight.Add(dinamic_listaEnchufesEsclavizadores[indice].Enchufe);

            dinamic_listaEnchufesEsclavizadores[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddBurbuja(Vector2 pos, float tiempoAntesDeRestaurar)
        {
            int indice = dinamic_listaBurbujas.Count;

            if (indice + 1 >= MAX_BURBUJAS)
            {
                cFunctions.LanzarExcepcion("MAX_BURBUJAS es " + MAX_BURBUJAS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaBurbujas.Count)
            {
                CrearNuevaBurbujaEstatica();
            }

            dinamic_listaBurbujas.Add(static_listaBurbujas[indice]);
            // basePosition and Position2D receive the same shifted value, so the bubble starts at
            // its base position. tiempoAntesDeRestaurar is stored unchanged.
            dinamic_listaBurbujas[indice].basePosition = pos + new Vector2(horizontalLimit.X, 0.0f);
            dinamic_listaBurbujas[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            dinamic_listaBurbujas[indice].TiempoAntesDeRestaurar = tiempoAntesDeRestaurar;

            listaObjetosBackLight.Add(dinamic_listaBurbujas[indice]);
            dinamic_listaBurbujas[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddBarreraRayosTemporizada(Vector2 pos, bool horizontal, bool itemWithIlumination)
        {
            int indice = dinamic_listaBarrerasRayos.Count;

            if (indice + 1 >= MAX_BARRERAS_RAYOS)
            {
                cFunctions.LanzarExcepcion("MAX_BARRERAS_RAYOS es " + MAX_BARRERAS_RAYOS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaBarrerasRayos.Count)
            {
                CrearNuevaBarreraRayosEstatica();
            }

            dinamic_listaBarrerasRayos.Add(static_listaBarrerasRayos[indice]);
            dinamic_listaBarrerasRayos[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            // Horizontal is set before the timer, so the orientation is already on the object when
            // TieneTemporizadorAsociado runs.
            dinamic_listaBarrerasRayos[indice].Horizontal = horizontal;
            // The timer value is fixed at 2.0 for every barrier placed this way.
            // AddBarreraHorizontalTemporizada, by contrast, takes the time as a parameter.
            dinamic_listaBarrerasRayos[indice].TieneTemporizadorAsociado(2.0f);
            
            if (itemWithIlumination)
            {
                // Here the random factor scales 4 instead of 22, so the last float lies in [2, 4).
                // A draw of 0.5 gives 3.
                dBaseExtendida.ActivarLuz(dinamic_listaBarrerasRayos[indice], 150.0f * Vector2.One, 220.0f * Vector2.One, Vector2.Zero, Color.Yellow, "2", 0.7f, 1.0f, 999999.0f, 4.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }

            listaObjetosBackLight.Add(dinamic_listaBarrerasRayos[indice]);
            dinamic_listaBarrerasRayos[indice].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// AddSierra, AddSierraEstatica and AddSierraMovil share dinamic_listaSierras and the
        /// MAX_SIERRAS limit, so together they place at most MAX_SIERRAS − 1 saws per level.
        /// </summary>
        protected void AddSierra(Vector2 pos, string parameters)
        {
            int indice = dinamic_listaSierras.Count;

            if (indice + 1 >= MAX_SIERRAS)
            {
                cFunctions.LanzarExcepcion("MAX_SIERRAS es " + MAX_SIERRAS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaSierras.Count)
            {
                CrearNuevaSierraEstatica();
            }

            dinamic_listaSierras.Add(static_listaSierras[indice]);
            dinamic_listaSierras[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // SetEstatica(false, pos) is called with the unshifted pos before SetParameters
            // applies the parameters string.
            dinamic_listaSierras[indice].SetEstatica(false, pos);
            dinamic_listaSierras[indice].SetParameters(parameters);

            listaObjetosBackLight.Add(dinamic_listaSierras[indice]);
            dinamic_listaSierras[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddSierraEstatica(Vector2 pos)
        {
            int indice = dinamic_listaSierras.Count;

            if (indice + 1 >= MAX_SIERRAS)
            {
                cFunctions.LanzarExcepcion("MAX_SIERRAS es " + MAX_SIERRAS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaSierras.Count)
            {
                CrearNuevaSierraEstatica();
            }

            dinamic_listaSierras.Add(static_listaSierras[indice]);
            dinamic_listaSierras[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // Only SetEstatica(true, pos) is called here, and no movement or parameter string is
            // applied.
            dinamic_listaSierras[indice].SetEstatica(true, pos);

            listaObjetosBackLight.Add(dinamic_listaSierras[indice]);
            dinamic_listaSierras[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddSierraMovil(Vector2 pos, float desp, bool horizontal, float speed)
        {
            int indice = dinamic_listaSierras.Count;

            if (indice + 1 >= MAX_SIERRAS)
            {
                cFunctions.LanzarExcepcion("MAX_SIERRAS es " + MAX_SIERRAS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaSierras.Count)
            {
                CrearNuevaSierraEstatica();
            }

            dinamic_listaSierras.Add(static_listaSierras[indice]);
            dinamic_listaSierras[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            dinamic_listaSierras[indice].SetEstatica(false, pos);
            // The horizontal flag chooses between SetHorizontal and SetVertical. Whichever runs
            // receives the unshifted pos, desp and speed, after SetEstatica(false, pos) has been
            // called.
            if (horizontal) dinamic_listaSierras[indice].SetHorizontal(pos, desp, speed);
            else dinamic_listaSierras[indice].SetVertical(pos, desp, speed);

            listaObjetosBackLight.Add(dinamic_listaSierras[indice]);
            dinamic_listaSierras[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddPincho(Vector2 pos, bool horizontal, string parameters, bool movible)
        {
            int indice = dinamic_listaPinchos.Count;

            if (indice + 1 >= MAX_PINCHOS)
            {
                cFunctions.LanzarExcepcion("MAX_PINCHOS es " + MAX_PINCHOS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaPinchos.Count)
            {
                CrearNuevoPinchoEstatico();
            }

            dinamic_listaPinchos.Add(static_listaPinchos[indice]);
            dinamic_listaPinchos[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            
            // SetParameters runs only when movible is true. For a fixed spike this call sets just
            // the position.
            if (movible) dinamic_listaPinchos[indice].SetParameters(pos, parameters, horizontal);

            listaObjetosBackLight.Add(dinamic_listaPinchos[indice]);
            dinamic_listaPinchos[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddPinchoPrefija(cPincho.cTipoPrefija tipoPrefija, Vector2 pos, bool horizontal, bool movible)
        {
            int indice = dinamic_listaPinchos.Count;

            if (indice + 1 >= MAX_PINCHOS)
            {
                cFunctions.LanzarExcepcion("MAX_PINCHOS es " + MAX_PINCHOS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaPinchos.Count)
            {
                CrearNuevoPinchoEstatico();
            }

            dinamic_listaPinchos.Add(static_listaPinchos[indice]);
            dinamic_listaPinchos[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            // Unlike AddPincho, movible is passed on to SetTipoPrefija rather than deciding
            // whether setup runs, so every spike placed this way receives its tipoPrefija.
            dinamic_listaPinchos[indice].SetTipoPrefija(pos, tipoPrefija, horizontal, movible);

            listaObjetosBackLight.Add(dinamic_listaPinchos[indice]);
            dinamic_listaPinchos[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddAgua(bool EsAgua, Vector2 pos, Vector2 sca, string parameters, string waterName, bool iluminacion, bool itemWithIlumination)
        {
            // parameters must hold at least 17 characters. The four values are read from index
            // ranges 2–4, 6–8, 10–12 and 14–16, and the characters at 0–1, 5, 9 and 13 are
            // skipped. Example: "xx123x456x789x012" gives 123, 456, 789 and 12.
            float parameter1 = float.Parse(parameters.Substring(2, 3));
            // A shorter string makes Substring throw ArgumentOutOfRangeException, and a
            // non-numeric slice makes float.Parse throw FormatException. Either happens before the
            // pool or any list is touched. float.Parse reads each slice with the current culture.
            float parameter2 = float.Parse(parameters.Substring(6, 3));
            float parameter3 = float.Parse(parameters.Substring(10, 3));
            float parameter4 = float.Parse(parameters.Substring(14, 3));

            int indice = dinamic_listaAguasPorDetras.Count;

            if (indice + 1 >= MAX_LISTA_AGUAS_POR_DETRAS)
            {
                cFunctions.LanzarExcepcion("MAX_LISTA_AGUAS_POR_DETRAS es " + MAX_LISTA_AGUAS_POR_DETRAS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaAguasPorDetras.Count)
            {
                CrearNuevaAguaPorDetrasEstatica();
            }

            dinamic_listaAguasPorDetras.Add(static_listaAguasPorDetras[indice]);
            dinamic_listaAguasPorDetras[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            dinamic_listaAguasPorDetras[indice].Scale2D = sca;
            dinamic_listaAguasPorDetras[indice].basePosition = pos + new Vector2(horizontalLimit.X, 0.0f);
            // The four parsed values go, in order, to limiteSuperior, limiteInferior,
            // velocidadMarea and tiempoEnCadaEstado. The two limits are not shifted by
            // horizontalLimit.X.
            dinamic_listaAguasPorDetras[indice].limiteSuperior = parameter1;
            dinamic_listaAguasPorDetras[indice].limiteInferior = parameter2;
            dinamic_listaAguasPorDetras[indice].velocidadMarea = parameter3;
            dinamic_listaAguasPorDetras[indice].tiempoEnCadaEstado = parameter4;
            dinamic_listaAguasPorDetras[indice].SetBaseTextureName(waterName, 5);
            // EsAgua is stored last. The same pooled object type serves both values of this flag.
            dinamic_listaAguasPorDetras[indice].EsAgua = EsAgua;

            // A light is attached only when both iluminacion and itemWithIlumination are true. If
            // either is false, no light is added.
            if (iluminacion)
            {
                if (itemWithIlumination)
                {
                    dBaseExtendida.ActivarLuz(dinamic_listaAguasPorDetras[indice], 220.0f * Vector2.One, 220.0f * Vector2.One, Vector2.Zero, Color.Yellow, "4", 0.7f, 1.0f, 999999.0f, 4.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
                }
            }

            listaObjetosBackLight.Add(dinamic_listaAguasPorDetras[indice]);
            dinamic_listaAguasPorDetras[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddAguaPredefinida(bool EsAgua, float offset, Vector2 pos, Vector2 sca, string waterName, bool iluminacion, bool itemWithIlumination)
        {
            // The limits come from pos instead of being parsed. Example: pos.Y 500 with offset 80
            // gives limiteSuperior 500 and limiteInferior 420. velocidadMarea is fixed at 20 and
            // tiempoEnCadaEstado at 1.
            float parameter1 = pos.Y;
            float parameter2 = pos.Y - offset;
            float parameter3 = 20.0f;
            float parameter4 = 1.0f;

            int indice = dinamic_listaAguasPorDetras.Count;

            if (indice + 1 >= MAX_LISTA_AGUAS_POR_DETRAS)
            {
                cFunctions.LanzarExcepcion("MAX_LISTA_AGUAS_POR_DETRAS es " + MAX_LISTA_AGUAS_POR_DETRAS + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaAguasPorDetras.Count)
            {
                CrearNuevaAguaPorDetrasEstatica();
            }

            dinamic_listaAguasPorDetras.Add(static_listaAguasPorDetras[indice]);
            dinamic_listaAguasPorDetras[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            dinamic_listaAguasPorDetras[indice].Scale2D = sca;
            dinamic_listaAguasPorDetras[indice].basePosition = pos + new Vector2(horizontalLimit.X, 0.0f);
            dinamic_listaAguasPorDetras[indice].limiteSuperior = parameter1;
            dinamic_listaAguasPorDetras[indice].limiteInferior = parameter2;
            dinamic_listaAguasPorDetras[indice].velocidadMarea = parameter3;
            dinamic_listaAguasPorDetras[indice].tiempoEnCadaEstado = parameter4;
            dinamic_listaAguasPorDetras[indice].SetBaseTextureName(waterName, 5);
            dinamic_listaAguasPorDetras[indice].EsAgua = EsAgua;

            if (iluminacion)
            {
                if (itemWithIlumination)
                {
                    // This light uses sca for both size arguments and is offset along Y by a
                    // quarter of the height. Example: sca (300, 200) gives an offset of (0, 50).
                    dBaseExtendida.ActivarLuz(dinamic_listaAguasPorDetras[indice], sca, sca, 0.25f * sca.Y * Vector2.UnitY, Color.Yellow, "4", 0.7f, 1.0f, 999999.0f, 4.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
                }
            }

            listaObjetosBackLight.Add(dinamic_listaAguasPorDetras[indice]);
            dinamic_listaAguasPorDetras[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddCanon(Vector2 pos, cCanon.cTipoBase tipoBase, bool itemWithIlumination)
        {
            int indice = dinamic_listaCanones.Count;

            if (indice + 1 >= MAX_CANONES)
            {
                cFunctions.LanzarExcepcion("MAX_CANONES es " + MAX_CANONES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaCanones.Count)
            {
                CrearNuevoCanonEstatico();
            }

            dinamic_listaCanones.Add(static_listaCanones[indice]);
            dinamic_listaCanones[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            // TipoBase is assigned before the light and the back-light entries, so it is already
            // set when FondoAbsorvedorCanon and FondoBase are used below.
            dinamic_listaCanones[indice].TipoBase = tipoBase;

            if (itemWithIlumination)
            {
                // The light is attached to FondoAbsorvedorCanon, not to the cannon. Its sizes are
                // 0.81 × 240 = 194.4 and 1.3 × 240 = 312 on each axis.
                dBaseExtendida.ActivarLuz(dinamic_listaCanones[indice].FondoAbsorvedorCanon, 0.81f * new Vector2(240, 240), 1.3f * new Vector2(240, 240), Vector2.Zero, Color.Yellow, "1", 0.7f, 1.0f, 999999.0f, 22.0f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            }

            // The cannon and its FondoBase both go into the back-light list, while the light sits
            // on a third object, FondoAbsorvedorCanon.
            listaObjetosBackLight.Add(dinamic_listaCanones[indice]);
            listaObjetosBackLight.Add(dinamic_listaCanones[indice].FondoBase);

            dinamic_listaCanones[indice].MetermeEnListaParaUpdatear();
        }

        /// <summary>
        /// The three horizontal-barrier methods share one pool and limit. This one sets neither a
        /// timer nor a trigger before ActivateFisica2D.
        /// </summary>
        protected void AddBarreraHorizontalManual(Vector2 pos)
        {
            int indice = dinamic_listaBarrerasHorizontales.Count;

            if (indice + 1 >= MAX_BARRERAS_HORIZONTALES)
            {
                cFunctions.LanzarExcepcion("MAX_BARRERAS_HORIZONTALES es " + MAX_BARRERAS_HORIZONTALES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaBarrerasHorizontales.Count)
            {
                CrearNuevaBarreraHorizontalEstatica();
            }

            dinamic_listaBarrerasHorizontales.Add(static_listaBarrerasHorizontales[indice]);
            dinamic_listaBarrerasHorizontales[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);

            dinamic_listaBarrerasHorizontales[indice].ActivateFisica2D();

            listaObjetosBackLight.Add(dinamic_listaBarrerasHorizontales[indice]);
            dinamic_listaBarrerasHorizontales[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddBarreraHorizontalTemporizada(Vector2 pos, float tiempoAsociado)
        {
            int indice = dinamic_listaBarrerasHorizontales.Count;

            if (indice + 1 >= MAX_BARRERAS_HORIZONTALES)
            {
                cFunctions.LanzarExcepcion("MAX_BARRERAS_HORIZONTALES es" + MAX_BARRERAS_HORIZONTALES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaBarrerasHorizontales.Count)
            {
                CrearNuevaBarreraHorizontalEstatica();
            }

            dinamic_listaBarrerasHorizontales.Add(static_listaBarrerasHorizontales[indice]);
            dinamic_listaBarrerasHorizontales[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            // tiempoAsociado is passed straight to TieneTemporizadorAsociado before physics is
            // activated, in the same order the trigger variant uses for its trigger.
            dinamic_listaBarrerasHorizontales[indice].TieneTemporizadorAsociado(tiempoAsociado);

            dinamic_listaBarrerasHorizontales[indice].ActivateFisica2D();

            listaObjetosBackLight.Add(dinamic_listaBarrerasHorizontales[indice]);
            dinamic_listaBarrerasHorizontales[indice].MetermeEnListaParaUpdatear();
        }

        protected void AddBarreraHorizontalConTrigger(Vector2 pos, Vector2 posTrigger, float gradosTrigger, float tiempoTrigger, cTrigger.cTipo tipoTrigger)
        {
            int indice = dinamic_listaBarrerasHorizontales.Count;

            if (indice + 1 >= MAX_BARRERAS_HORIZONTALES)
            {
                cFunctions.LanzarExcepcion("MAX_BARRERAS_HORIZONTALES es" + MAX_BARRERAS_HORIZONTALES + " > " + indice + " en nivel global " + index);
            }

            if (indice + 1 > static_listaBarrerasHorizontales.Count)
            {
                CrearNuevaBarreraHorizontalEstatica();
            }

            dinamic_listaBarrerasHorizontales.Add(static_listaBarrerasHorizontales[indice]);
            dinamic_listaBarrerasHorizontales[indice].Position2D = pos + new Vector2(horizontalLimit.X, 0.0f);
            // TieneTriggerAsociado receives posTrigger unshifted, along with gradosTrigger,
            // tiempoTrigger and tipoTrigger.
            dinamic_listaBarrerasHorizontales[indice].TieneTriggerAsociado(posTrigger, gradosTrigger, tiempoTrigger, tipoTrigger);

            dinamic_listaBarrerasHorizontales[indice].ActivateFisica2D();
            // Tipo is assigned again after ActivateFisica2D, so the trigger's type is tipoTrigger
            // when this method returns, whatever the activation step did.
            dinamic_listaBarrerasHorizontales[indice].TriggerAsociado.Tipo = tipoTrigger;

            listaObjetosBackLight.Add(dinamic_listaBarrerasHorizontales[indice]);
            // Registering for updates is the last step in every non-enemy method, after position,
            // setup, lights and back-light entries are already in place.
            dinamic_listaBarrerasHorizontales[indice].MetermeEnListaParaUpdatear();
        }

    }
}

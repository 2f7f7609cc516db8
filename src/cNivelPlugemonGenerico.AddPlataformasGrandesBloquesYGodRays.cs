/*
 * Places level objects by reusing pooled instances. Each Add method takes the next free slot of
 * its per-shape pool, grows that pool by one instance when it runs short, sets up the object from
 * the caller's arguments, and registers it in the level's shared lists. A dinamic_ list holds the
 * objects this level uses, and the matching static_ list holds every instance created so far, so
 * the n-th object added to a level is the n-th entry of that pool. Every position is shifted right
 * by horizontalLimit.X, and any angle passed in is given in degrees, negated and converted to
 * radians. Platforms, moving blocks, anvils and god rays differ mainly in which lists they join
 * and which physical settings they receive.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
#endregion

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        //*****************************************************************************
        // Métodos ADD para añadir las "variaciones" de las plataformas en los niveles:
        protected void AddPlataformaAdaptada_500_1000(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            // The slot index is the number of objects of this shape the level has already placed,
            // so the first platform gets 0 and the second gets 1. This local name hides the field
            // this.index, which the error message uses to identify the level.
            int index = dinamic_listaPlataformasAdaptadas_500_1000.Count;
            // The limit check counts the slot about to be filled. With
            // MAX_PLATAFORMAS_ADAPTADAS_500_1000 at 10, the call reaches LanzarExcepcion when 9
            // platforms are already placed, because 9 + 1 >= 10.
            if (index + 1 >= MAX_PLATAFORMAS_ADAPTADAS_500_1000)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_500_1000 es " + MAX_PLATAFORMAS_ADAPTADAS_500_1000.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformas_500_1000.Count)
            {
                // When the shared pool holds fewer than index + 1 instances, one more is created
                // here. The next line reads static_listaPlataformas_500_1000[index] and needs that
                // entry to exist.
                CrearNuevaPlataformaAdaptada_500_1000();
            }
            // The pooled instance becomes this level's entry at the same index, so every setting
            // below is applied to that pooled object.
            dinamic_listaPlataformasAdaptadas_500_1000.Add(static_listaPlataformas_500_1000[index]);
            // Only the three listed materials set a texture; any other value leaves the reused
            // object with whatever texture it already had. Only the normal material gets the lp
            // prefix, while the ice and earth names are used as they stand.
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasAdaptadas_500_1000[index].TextureNameWithManualSufix(lp + "plataforma_500_1000"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasAdaptadas_500_1000[index].TextureNameWithManualSufix("plataformaHielo_500_1000"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasAdaptadas_500_1000[index].TextureNameWithManualSufix("plataformaTierra_500_1000"); break;
            }
            // Only the X coordinate is offset. For pos (300, 200) and a horizontalLimit.X of 1000,
            // the platform lands at (1300, 200).
            dinamic_listaPlataformasAdaptadas_500_1000[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // The angle is negated before conversion, so 90 degrees becomes about -1.5708 radians.
            // Rotation goes onto the body before physics is activated, and friction is assigned
            // after activation.
            dinamic_listaPlataformasAdaptadas_500_1000[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasAdaptadas_500_1000[index].ActivateFisica2D();
            dinamic_listaPlataformasAdaptadas_500_1000[index].Body.Friccion = friccion;
            // Each adapted platform joins three lists: the level's physical walls on
            // dBaseExtendida, the list of all platforms, and the back-light objects.
            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasAdaptadas_500_1000[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_500_1000[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_500_1000[index]);
        }

        /// <summary>
        /// Follows the same steps as the 500x1000 variant but uses the 1000_500 pool, limit and
        /// texture names. Each shape keeps its own count, so 1000x500 platforms never take slots
        /// from another shape's pool.
        /// </summary>
        protected void AddPlataformaAdaptada_1000_500(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int index = dinamic_listaPlataformasAdaptadas_1000_500.Count;
            // With a limit of 5, the fifth platform of this shape (index 4) reaches
            // LanzarExcepcion, because 4 + 1 >= 5.
            if (index + 1 >= MAX_PLATAFORMAS_ADAPTADAS_1000_500)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_1000_500 es " + MAX_PLATAFORMAS_ADAPTADAS_1000_500.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformas_1000_500.Count)
            {
                CrearNuevaPlataformaAdaptada_1000_500();
            }
            dinamic_listaPlataformasAdaptadas_1000_500.Add(static_listaPlataformas_1000_500[index]);
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasAdaptadas_1000_500[index].TextureNameWithManualSufix(lp + "plataforma_1000_500"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasAdaptadas_1000_500[index].TextureNameWithManualSufix("plataformaHielo_1000_500"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasAdaptadas_1000_500[index].TextureNameWithManualSufix("plataformaTierra_1000_500"); break;
            }
            dinamic_listaPlataformasAdaptadas_1000_500[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaPlataformasAdaptadas_1000_500[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasAdaptadas_1000_500[index].ActivateFisica2D();
            // Friction is always overwritten with the caller's value, so a reused pool object does
            // not keep the friction from its previous placement.
            dinamic_listaPlataformasAdaptadas_1000_500[index].Body.Friccion = friccion;
            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasAdaptadas_1000_500[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_1000_500[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_1000_500[index]);
        }

        /// <summary>
        /// Places a 1000x1000 platform through the same pool, texture, offset, rotation, friction
        /// and registration steps as the other adapted shapes.
        /// </summary>
        protected void AddPlataformaAdaptada_1000_1000(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int index = dinamic_listaPlataformasAdaptadas_1000_1000.Count;
            if (index + 1 >= MAX_PLATAFORMAS_ADAPTADAS_1000_1000)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_1000_1000 es " + MAX_PLATAFORMAS_ADAPTADAS_1000_1000.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformas_1000_1000.Count)
            {
                CrearNuevaPlataformaAdaptada_1000_1000();
            }
            dinamic_listaPlataformasAdaptadas_1000_1000.Add(static_listaPlataformas_1000_1000[index]);
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasAdaptadas_1000_1000[index].TextureNameWithManualSufix(lp + "plataforma_1000_1000"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasAdaptadas_1000_1000[index].TextureNameWithManualSufix("plataformaHielo_1000_1000"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasAdaptadas_1000_1000[index].TextureNameWithManualSufix("plataformaTierra_1000_1000"); break;
            }
            dinamic_listaPlataformasAdaptadas_1000_1000[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Because of the negation, -45 degrees becomes about +0.7854 radians.
            dinamic_listaPlataformasAdaptadas_1000_1000[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasAdaptadas_1000_1000[index].ActivateFisica2D();
            dinamic_listaPlataformasAdaptadas_1000_1000[index].Body.Friccion = friccion;

            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasAdaptadas_1000_1000[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_1000_1000[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_1000_1000[index]);
        }

        /// <summary>
        /// Places a 1000x2000 platform with the same sequence as the other adapted shapes, drawing
        /// on its own pool and limit.
        /// </summary>
        protected void AddPlataformaAdaptada_1000_2000(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int index = dinamic_listaPlataformasAdaptadas_1000_2000.Count;
            if (index + 1 >= MAX_PLATAFORMAS_ADAPTADAS_1000_2000)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_1000_2000 es " + MAX_PLATAFORMAS_ADAPTADAS_1000_2000.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformas_1000_2000.Count)
            {
                CrearNuevaPlataformaAdaptada_1000_2000();
            }
            // If the pool already holds more instances than this level needs, the extra entries
            // are left alone. This level uses only the first index + 1 entries.
            dinamic_listaPlataformasAdaptadas_1000_2000.Add(static_listaPlataformas_1000_2000[index]);
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasAdaptadas_1000_2000[index].TextureNameWithManualSufix(lp + "plataforma_1000_2000"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasAdaptadas_1000_2000[index].TextureNameWithManualSufix("plataformaHielo_1000_2000"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasAdaptadas_1000_2000[index].TextureNameWithManualSufix("plataformaTierra_1000_2000"); break;
            }
            // A negative X still gets the full offset: pos (-200, 50) with a horizontalLimit.X of
            // 1000 gives (800, 50).
            dinamic_listaPlataformasAdaptadas_1000_2000[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaPlataformasAdaptadas_1000_2000[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasAdaptadas_1000_2000[index].ActivateFisica2D();
            dinamic_listaPlataformasAdaptadas_1000_2000[index].Body.Friccion = friccion;
            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasAdaptadas_1000_2000[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_1000_2000[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_1000_2000[index]);
        }

        /// <summary>
        /// Places a 2000x500 platform with the same sequence, drawing on the 2000_500 pool and
        /// texture names.
        /// </summary>
        protected void AddPlataformaAdaptada_2000_500(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int index = dinamic_listaPlataformasAdaptadas_2000_500.Count;
            if (index + 1 >= MAX_PLATAFORMAS_ADAPTADAS_2000_500)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_2000_500 es " + MAX_PLATAFORMAS_ADAPTADAS_2000_500.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformas_2000_500.Count)
            {
                CrearNuevaPlataformaAdaptada_2000_500();
            }
            // Slot 3 of this level maps to static_listaPlataformas_2000_500[3], so the order of
            // calls decides which pooled instance each platform receives.
            dinamic_listaPlataformasAdaptadas_2000_500.Add(static_listaPlataformas_2000_500[index]);
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasAdaptadas_2000_500[index].TextureNameWithManualSufix(lp + "plataforma_2000_500"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasAdaptadas_2000_500[index].TextureNameWithManualSufix("plataformaHielo_2000_500"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasAdaptadas_2000_500[index].TextureNameWithManualSufix("plataformaTierra_2000_500"); break;
            }
            dinamic_listaPlataformasAdaptadas_2000_500[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaPlataformasAdaptadas_2000_500[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasAdaptadas_2000_500[index].ActivateFisica2D();
            dinamic_listaPlataformasAdaptadas_2000_500[index].Body.Friccion = friccion;
            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasAdaptadas_2000_500[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_2000_500[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_2000_500[index]);
        }

        /// <summary>
        /// Places a 2000x1000 platform with the same sequence, drawing on the 2000_1000 pool and
        /// texture names.
        /// </summary>
        protected void AddPlataformaAdaptada_2000_1000(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataforma)
        {
            int index = dinamic_listaPlataformasAdaptadas_2000_1000.Count;
            if (index + 1 >= MAX_PLATAFORMAS_ADAPTADAS_2000_1000)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_ADAPTADAS_2000_1000 es " + MAX_PLATAFORMAS_ADAPTADAS_2000_1000.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformas_2000_1000.Count)
            {
                // The new instance is created on demand during level setup, only when this level's
                // count first goes past the pool size.
                CrearNuevaPlataformaAdaptada_2000_1000();
            }
            dinamic_listaPlataformasAdaptadas_2000_1000.Add(static_listaPlataformas_2000_1000[index]);
            switch (tipoMaterialPlataforma)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasAdaptadas_2000_1000[index].TextureNameWithManualSufix(lp + "plataforma_2000_1000"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasAdaptadas_2000_1000[index].TextureNameWithManualSufix("plataformaHielo_2000_1000"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasAdaptadas_2000_1000[index].TextureNameWithManualSufix("plataformaTierra_2000_1000"); break;
            }
            dinamic_listaPlataformasAdaptadas_2000_1000[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaPlataformasAdaptadas_2000_1000[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasAdaptadas_2000_1000[index].ActivateFisica2D();
            dinamic_listaPlataformasAdaptadas_2000_1000[index].Body.Friccion = friccion;
            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasAdaptadas_2000_1000[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasAdaptadas_2000_1000[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasAdaptadas_2000_1000[index]);
        }


        /// <summary>
        /// Places a 500x500 full platform from its own pool, which grows through
        /// CrearNuevaPlataformaTierra_500_500. Unlike the adapted shapes, it also joins
        /// listaMurosTotalParaCalcularLimitesEscenario. The parameter name mentions earth, but it
        /// takes the same material enum as the other shapes.
        /// </summary>
        protected void AddPlataformaTotal_500_500(Vector2 pos, float itemRotationInDegrees, float friccion, cTipoMaterialPlataforma tipoMaterialPlataformaTierra)
        {
            int index = dinamic_listaPlataformasTotales_500_500.Count;
            if (index + 1 >= MAX_PLATAFORMAS_TOTALES_500_500)
            {
                cFunctions.LanzarExcepcion("MAX_PLATAFORMAS_TOTALES_500_500 es " + MAX_PLATAFORMAS_TOTALES_500_500.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaPlataformasTotales_500_500.Count)
            {
                CrearNuevaPlataformaTierra_500_500();
            }
            dinamic_listaPlataformasTotales_500_500.Add(static_listaPlataformasTotales_500_500[index]);
            // The normal and tierra cases both select plataformaTierra_500_500; normal adds the lp
            // prefix and tierra does not. The hielo case selects the ice-earth texture.
            switch (tipoMaterialPlataformaTierra)
            {
                case cTipoMaterialPlataforma.normal: dinamic_listaPlataformasTotales_500_500[index].TextureNameWithManualSufix(lp + "plataformaTierra_500_500"); break;
                case cTipoMaterialPlataforma.hielo: dinamic_listaPlataformasTotales_500_500[index].TextureNameWithManualSufix("plataformaTierraHielo_500_500"); break;
                case cTipoMaterialPlataforma.tierra: dinamic_listaPlataformasTotales_500_500[index].TextureNameWithManualSufix("plataformaTierra_500_500"); break;
            }
            dinamic_listaPlataformasTotales_500_500[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaPlataformasTotales_500_500[index].Body.Rotation = MathHelper.ToRadians(-itemRotationInDegrees);
            dinamic_listaPlataformasTotales_500_500[index].ActivateFisica2D();
            dinamic_listaPlataformasTotales_500_500[index].Body.Friccion = friccion;
            dBaseExtendida.ListaMurosFisicosDelNivel.Add(dinamic_listaPlataformasTotales_500_500[index]);
            listaTotalPlataformas.Add(dinamic_listaPlataformasTotales_500_500[index]);
            listaObjetosBackLight.Add(dinamic_listaPlataformasTotales_500_500[index]);
            // Among these Add methods, only this one adds to
            // listaMurosTotalParaCalcularLimitesEscenario, so only full 500x500 platforms placed
            // here enter that list.
            listaMurosTotalParaCalcularLimitesEscenario.Add(dinamic_listaPlataformasTotales_500_500[index]);
        }
        

        /// <summary>
        /// Places a moving square block from its pool using only a position. Rotation and friction
        /// are left as the pooled object has them. The block is not registered as a wall or a
        /// platform; it joins only the back-light objects and the update list.
        /// </summary>
        protected void AddElementoBloqueMovilCuadrado(Vector2 pos)
        {
            int index = dinamic_listaBloquesMovilesCuadrados.Count;
            if (index + 1 >= MAX_BLOQUES_MOVILES_CUADRADOS)
            {
                cFunctions.LanzarExcepcion("MAX_BLOQUES_MOVILES_CUADRADOS es " + MAX_BLOQUES_MOVILES_CUADRADOS.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaBloquesMovilesCuadrados.Count)
            {
                CrearNuevoElementoBloqueMovilCuadrado();
            }
            dinamic_listaBloquesMovilesCuadrados.Add(static_listaBloquesMovilesCuadrados[index]);
            dinamic_listaBloquesMovilesCuadrados[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // Physics is activated right after positioning and before the block joins any list.
            dinamic_listaBloquesMovilesCuadrados[index].ActivateFisica2D();

            listaObjetosBackLight.Add(dinamic_listaBloquesMovilesCuadrados[index]);
            // Enrolment for updates comes last, after the position and physics are set.
            dinamic_listaBloquesMovilesCuadrados[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Places an anvil from its pool. Like the moving block, it stays out of the wall and
        /// platform lists and goes onto the update list, but its body is flagged as a platform.
        /// </summary>
        protected void AddYunque(Vector2 pos)
        {
            int index = dinamic_listaYunques.Count;
            if (index + 1 >= MAX_YUNQUES)
            {
                cFunctions.LanzarExcepcion("MAX_YUNQUES es " + MAX_YUNQUES.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaYunques.Count)
            {
                CrearNuevoYunque();
            }
            dinamic_listaYunques.Add(static_listaYunques[index]);
            dinamic_listaYunques[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            dinamic_listaYunques[index].ActivateFisica2D();
            // The flag is set after ActivateFisica2D and again on every placement of a pooled
            // anvil.
            dinamic_listaYunques[index].Body.EsPlataforma = true;  // Importantisimo para el JumpAllowed

            listaObjetosBackLight.Add(dinamic_listaYunques[index]);
            dinamic_listaYunques[index].MetermeEnListaParaUpdatear();
        }


        /// <summary>
        /// Places a god ray from its pool. No physics is activated and no body is touched; the ray
        /// is only positioned, scaled and rotated as a plane before it joins the back-light and
        /// update lists.
        /// </summary>
        protected void AddGodRay(string textureName, Vector2 pos, Vector2 sca, float rot)
        {
            int index = dinamic_listaGodRays.Count;
            if (index + 1 >= MAX_GOD_RAYS)
            {
                cFunctions.LanzarExcepcion("MAX_GOD_RAYS es " + MAX_GOD_RAYS.ToString() + " > " + index.ToString() + " en nivel global " + this.index.ToString());
            }
            // Si no hay instancias de la clase que necesitamos añadir, creamos una nueva AHORA para no bloquear los threads de otros Levels:
            if (index + 1 > static_listaGodRays.Count)
            {
                CrearNuevoGodRay();
            }
            dinamic_listaGodRays.Add(static_listaGodRays[index]);
            // Each placement resets the pooled ray's type to porDelante, so every god ray added
            // here gets that type whatever it had before.
            dinamic_listaGodRays[index].SetTipo(cGodRay.cTipo.porDelante, "");
            dinamic_listaGodRays[index].Position2D = pos + new Vector2(horizontalLimit.X, 0);
            // posBase receives the same shifted point as Position2D, so both start equal. For
            // example, pos (100, -40) with a horizontalLimit.X of 1000 gives (1100, -40) for each.
            dinamic_listaGodRays[index].posBase = pos + new Vector2(horizontalLimit.X, 0);
            // The scale applies per axis: sca (1, 2.5) gives a Scale2D of (512, 1280).
            dinamic_listaGodRays[index].Scale2D = 512 * sca; // 512 => longitud de cada trozo de godray.
            // The angle goes to PlaneRotation rather than to a physics body, with the same
            // negation, so rot 30 becomes about -0.5236 radians.
            dinamic_listaGodRays[index].PlaneRotation = MathHelper.ToRadians(-rot);
            listaObjetosBackLight.Add(dinamic_listaGodRays[index]);
            // Like blocks and anvils, god rays join the update list but are not added to any wall
            // or platform list.
            dinamic_listaGodRays[index].MetermeEnListaParaUpdatear();
        }
    }
}

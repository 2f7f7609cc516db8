/*
 * Each method appends one newly built level object to a per-kind list, placing it at
 * cFondo.POSICIONATOMARPORCULO2D plus an offset of (k × Count, −k × Count), where Count is that
 * list's size. Repeated calls on one list therefore lay its objects out along a diagonal running
 * +x and −y. Count is read while the constructor arguments are evaluated, before Add appends. For
 * the physics-backed pieces, the method then reaches the new item through Count − 1 to set its
 * Scale2D and Body flags, and finally calls DisableAndDesactivateFisica2D on it. The step k
 * differs by kind, from 100 for characters up to 85500 for god rays.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using SpriteSheetRuntime;
using FarseerPhysics.Dynamics;

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        //"CONSTRUCTORAS"
        private void CrearNuevoPersonajeEstatico()
        {
            // Count is evaluated while the arguments are built, before Add appends, so the first
            // character spawns exactly at the base position. The third, built with Count 2, spawns
            // at base + (200, −200). Every character is created with deboPersistiendo false and a
            // spawn orientation of 90.
            static_listaPersonajes.Add(new cPersonajeConCola(dBaseExtendida,
                                                             false /*deboPersistiendo*/,
                                                             cFondo.POSICIONATOMARPORCULO2D + new Vector2(100 * (static_listaPersonajes.Count), -100 * (static_listaPersonajes.Count)), //spawnPosition2D
                                                             90f)); //spawnOrientacion
            // This list of positions grows in step with static_listaPersonajes, so index i here
            // belongs to character i. The expression is evaluated after the Add above, so Count - 1
            // is the Count that the character was built with.
            static_listaPosicionesPersonajes.Add(cFondo.POSICIONATOMARPORCULO2D + new Vector2(100 * (static_listaPersonajes.Count - 1), -100 * (static_listaPersonajes.Count - 1)));
        }

        /// <summary>
        /// Portals are parked with a step of 200 on each axis.
        /// </summary>
        private void CrearNuevoPortalEstatico()
        {
            // The offset is positive in x and negative in y. The second portal (Count 1) sits at
            // base + (200, −200) and the fifth at base + (800, −800). Every portal is built with
            // EsPlanoLejano false.
            static_listaPortales.Add(new cPortal(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(200 * (static_listaPortales.Count), -200 * (static_listaPortales.Count)),
                                                                                    false /*EsPlanoLejano*/));
        }

        /// <summary>
        /// Muelles, lanzallamas, bombas paracaidas and enemigos1 all use a 300 step, so their
        /// elements with equal index land on the same spot. The first element of every list in
        /// these methods sits at the base position itself. Each muelle gets profundidadLejana 0.
        /// </summary>
        private void CrearNuevoMuelleEstatico()
        {
            static_listaMuelles.Add(new cMuelle(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(300 * (static_listaMuelles.Count), -300 * (static_listaMuelles.Count)),
                                                                                             0f /*profundidadLejana*/));
        }

        /// <summary>
        /// This uses the same layout as the muelles: the fourth lanzallamas (Count 3) lands at base
        /// + (900, −900). It also gets profundidadLejana 0.
        /// </summary>
        private void CrearNuevoLanzallamasEstatico()
        {
            static_listaLanzallamas.Add(new cLanzallamas(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(300 * (static_listaLanzallamas.Count), -300 * (static_listaLanzallamas.Count)),
                                                                                                   0f /*profundidadLejana*/));
        }

        /// <summary>
        /// The bolas saltarinas step by 1100, the same step as the barreras de rayos, sierras and
        /// pinchos below. This constructor takes only dBaseExtendida and the position.
        /// </summary>
        private void CrearNuevoBolaSaltarinaEstatica()
        {
            static_listaBolasSaltarinas.Add(new cBolaSaltarina(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1100 * (static_listaBolasSaltarinas.Count), -1100 * (static_listaBolasSaltarinas.Count))));
        }

        /// <summary>
        /// Like the muelles and lanzallamas, each bomba is built with profundidadLejana 0, and the
        /// second bomba sits at base + (300, −300).
        /// </summary>
        private void CrearNuevoBombaParacaidasEstatico()
        {
            static_listaBombasParacaidas.Add(new cBombaParacaidas(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(300 * (static_listaBombasParacaidas.Count), -300 * (static_listaBombasParacaidas.Count)),
                                                                                                         0f /*profundidadLejana*/));
        }

        /// <summary>
        /// cEnemigo instances go into static_listaEnemigos1 with a 300 step. As a result, the
        /// second enemy shares its position with the second muelle, lanzallamas and bomba.
        /// </summary>
        private void CrearNuevoEnemigo1Estatico()
        {
            static_listaEnemigos1.Add(new cEnemigo(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(300 * (static_listaEnemigos1.Count), -300 * (static_listaEnemigos1.Count))));
        }

        /// <summary>
        /// Imanes step by 400: Count values 0, 1 and 2 give offsets (0, 0), (400, −400) and (800,
        /// −800).
        /// </summary>
        private void CrearNuevoImanEstatico()
        {
            static_listaImanes.Add(new cIman(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(400 * (static_listaImanes.Count), -400 * (static_listaImanes.Count))));
        }

        /// <summary>
        /// The three enchufe lists (plain, sobrecargador and esclavizador) each step by 500 and are
        /// counted independently, so their elements with equal index share a position.
        /// </summary>
        private void CrearNuevoEnchufeEstatico()
        {
            static_listaEnchufes.Add(new cEnchufe(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(500 * (static_listaEnchufes.Count), -500 * (static_listaEnchufes.Count))));
        }

        /// <summary>
        /// Only this list's own Count feeds the offset. After two sobrecargadores, the next one is
        /// placed at base + (1000, −1000), however many plain enchufes exist.
        /// </summary>
        private void CrearNuevoEnchufeSobrecargadorEstatico()
        {
            static_listaEnchufesSobrecargadores.Add(new cEnchufeSobrecargador(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(500 * (static_listaEnchufesSobrecargadores.Count), -500 * (static_listaEnchufesSobrecargadores.Count))));
        }

        /// <summary>
        /// This uses the same 500 step as the other enchufes, and the esclavizador is built from
        /// dBaseExtendida and the position alone.
        /// </summary>
        private void CrearNuevoEnchufeEsclavizadorEstatico()
        {
            static_listaEnchufesEsclavizadores.Add(new cEnchufeEsclavizador(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(500 * (static_listaEnchufesEsclavizadores.Count), -500 * (static_listaEnchufesEsclavizadores.Count))));
        }

        /// <summary>
        /// Every cañón is created with base type cCanon.cTipoBase.abajo. With a 700 step, the
        /// second one is at base + (700, −700).
        /// </summary>
        private void CrearNuevoCanonEstatico()
        {
            static_listaCanones.Add(new cCanon(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(700 * (static_listaCanones.Count), -700 * (static_listaCanones.Count)), cCanon.cTipoBase.abajo));
        }

        /// <summary>
        /// Horizontal barriers step by 800 and vertical ones by 900, so their second elements land
        /// at (800, −800) and (900, −900) from the base and do not coincide.
        /// </summary>
        private void CrearNuevaBarreraHorizontalEstatica()
        {
            static_listaBarrerasHorizontales.Add(new cBarreraHorizontal(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(800 * (static_listaBarrerasHorizontales.Count), -800 * (static_listaBarrerasHorizontales.Count))));
        }

        /// <summary>
        /// This list is counted separately from the horizontal one: its third element, built with
        /// Count 2, is at base + (1800, −1800).
        /// </summary>
        private void CrearNuevaBarreraVerticalEstatica()
        {
            static_listaBarrerasVerticales.Add(new cBarreraVertical(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(900 * (static_listaBarrerasVerticales.Count), -900 * (static_listaBarrerasVerticales.Count))));
        }

        /// <summary>
        /// Burbujas step by 1000, so the second burbuja is at base + (1000, −1000).
        /// </summary>
        private void CrearNuevaBurbujaEstatica()
        {
            static_listaBurbujas.Add(new cBurbuja(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1000 * (static_listaBurbujas.Count), -1000 * (static_listaBurbujas.Count))));
        }

        /// <summary>
        /// This 1100 step matches the bolas saltarinas, sierras and pinchos, so same-index elements
        /// of those four lists overlap.
        /// </summary>
        private void CrearNuevaBarreraRayosEstatica()
        {
            static_listaBarrerasRayos.Add(new cBarreraRayos(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1100 * (static_listaBarrerasRayos.Count), -1100 * (static_listaBarrerasRayos.Count))));
        }

        /// <summary>
        /// Sierras are constructed from dBaseExtendida and the position only.
        /// </summary>
        private void CrearNuevaSierraEstatica()
        {
            static_listaSierras.Add(new cSierra(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1100 * (static_listaSierras.Count), -1100 * (static_listaSierras.Count))));
        }

        /// <summary>
        /// Pinchos use the same 1100 step as the three lists above.
        /// </summary>
        private void CrearNuevoPinchoEstatico()
        {
            static_listaPinchos.Add(new cPincho(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1100 * (static_listaPinchos.Count), -1100 * (static_listaPinchos.Count))));
        }

        /// <summary>
        /// Water is built as cAgua with a unit Vector2(1, 1) followed by three float literals. Its
        /// 1200 step is used by no other list here.
        /// </summary>
        private void CrearNuevaAguaPorDetrasEstatica()
        {
            static_listaAguasPorDetras.Add(new cAgua(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1200 * (static_listaAguasPorDetras.Count), -1200 * (static_listaAguasPorDetras.Count)),
                                                     new Vector2(1f, 1f),
                                                     -999999f,
                                                     0f,
                                                     999999f)); //profundidad -999999, aunque esté en el mismo plano que el resto de déco por detras
        }

        /// <summary>
        /// From here through CrearNuevaPlataformaMovil the builders are protected rather than
        /// private. This one passes the string "invisible" and a unit scale to
        /// cFondoScrollVertical, and steps by 1400.
        /// </summary>
        protected void CrearNuevoScroll()
        {
            static_listaScrolls.Add(new cFondoScrollVertical(dBaseExtendida, "invisible", cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaScrolls.Count), -1400 * (static_listaScrolls.Count)), new Vector2(1f, 1f)));
        }

        /// <summary>
        /// After the Add, the new plane is the last element, so Count − 1 is valid and points at
        /// it. Its DrawingDistance is set to 400000 only after construction.
        /// </summary>
        protected void CrearNuevoOscurecedor()
        {
            static_listaOscurecedores.Add(new cPlano3D(dBaseExtendida, "invisible", cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaOscurecedores.Count), -1400 * (static_listaOscurecedores.Count)),
                                                       new Vector2(1f, 1f)));
            static_listaOscurecedores[static_listaOscurecedores.Count - 1].DrawingDistance = 400000f;
        }

        /// <summary>
        /// This is built exactly like an oscurecedor and only joins a different list. Because the
        /// two lists count separately, the n-th iluminador and the n-th oscurecedor occupy the same
        /// position.
        /// </summary>
        protected void CrearNuevoIluminador()
        {
            static_listaIluminadores.Add(new cPlano3D(dBaseExtendida, "invisible", cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaIluminadores.Count), -1400 * (static_listaIluminadores.Count)),
                                                       new Vector2(1f, 1f)));
            static_listaIluminadores[static_listaIluminadores.Count - 1].DrawingDistance = 400000f;
        }

        /// <summary>
        /// Decos are cVegetacion instances given the string "invisible" and a unit scale, with the
        /// shared 1400 step.
        /// </summary>
        protected void CrearNuevoDecoPorDetras()
        {
            static_listaDecos.Add(new cVegetacion(dBaseExtendida, "invisible", cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaDecos.Count), -1400 * (static_listaDecos.Count)), new Vector2(1f, 1f)));
        }

        /// <summary>
        /// Antorchas get a unit scale but, unlike the scrolls and decos, no string argument.
        /// </summary>
        protected void CrearNuevaAntorcha()
        {
            static_listaAntorchas.Add(new cAntorcha(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaAntorchas.Count), -1400 * (static_listaAntorchas.Count)), new Vector2(1f, 1f)));
        }

        /// <summary>
        /// Items, cajas de ayuda, personajes fant and checkpoints are each constructed from
        /// dBaseExtendida and the position only, all with a 1400 step.
        /// </summary>
        protected void CrearNuevoItemParaRecoger()
        {
            static_listaItemsParaRecoger.Add(new cItemParaRecoger(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaItemsParaRecoger.Count), -1400 * (static_listaItemsParaRecoger.Count))));
        }

        /// <summary>
        /// For example, the fourth caja de ayuda (Count 3) lands at base + (4200, −4200).
        /// </summary>
        protected void CrearNuevaCajaAyuda()
        {
            static_listaCajasAyuda.Add(new cCajaAyuda(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaCajasAyuda.Count), -1400 * (static_listaCajasAyuda.Count))));
        }

        /// <summary>
        /// The fant list shares the 1400 step, so its n-th element overlaps the n-th item and caja.
        /// </summary>
        protected void CrearNuevoPersonajeFant()
        {
            static_listaPersonajesFant.Add(new cPersonajeFant(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaPersonajesFant.Count), -1400 * (static_listaPersonajesFant.Count))));
        }

        /// <summary>
        /// Checkpoints follow the same 1400 layout; the first one sits at the base position.
        /// </summary>
        protected void CrearNuevoCheckpoint()
        {
            static_listaCheckpoints.Add(new cCheckpoint(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaCheckpoints.Count), -1400 * (static_listaCheckpoints.Count))));
        }

        /// <summary>
        /// This uses the same type and arguments as CrearNuevoScroll but its own list, so index n
        /// in both scroll lists maps to the same position.
        /// </summary>
        protected void CrearNuevoScrollPorDelante()
        {
            static_listaScrollsEnPrimerPlano.Add(new cFondoScrollVertical(dBaseExtendida, "invisible", cFondo.POSICIONATOMARPORCULO2D + new Vector2(1400 * (static_listaScrollsEnPrimerPlano.Count), -1400 * (static_listaScrollsEnPrimerPlano.Count)), new Vector2(1f, 1f)));
        }

        /// <summary>
        /// Moving platforms step by 1500 and pass the string "invisible". This is the only builder
        /// here that sets EsPlataformaMovil as well as EsPlataforma.
        /// </summary>
        protected void CrearNuevaPlataformaMovil()
        {
            static_listaPlataformasMoviles.Add(new cPlataformaMovil(dBaseExtendida, "invisible", cFondo.POSICIONATOMARPORCULO2D + new Vector2(1500 * (static_listaPlataformasMoviles.Count), -1500 * (static_listaPlataformasMoviles.Count))));

            // Count − 1 addresses the item appended just above, since nothing else touches the
            // list in between. The flags are written before physics is disabled on that same
            // element.
            static_listaPlataformasMoviles[static_listaPlataformasMoviles.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformasMoviles[static_listaPlataformasMoviles.Count - 1].Body.EsPlataformaMovil = true;
            static_listaPlataformasMoviles[static_listaPlataformasMoviles.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// Suelo, techo and pared are built from dBase rather than dBaseExtendida. The constructor
        /// receives (1000, 67), and Scale2D is then overwritten with (1000, 125). Suelos step by
        /// 5500.
        /// </summary>
        private void CrearNuevoSueloEstatico()
        {
            static_listaSuelos.Add(new cSuelo(dBase, cFondo.POSICIONATOMARPORCULO2D + new Vector2(5500 * (static_listaSuelos.Count), -5500 * (static_listaSuelos.Count)), new Vector2(1000f, 67f)));
            static_listaSuelos[static_listaSuelos.Count - 1].Scale2D = new Vector2(1000f, 125f);
            static_listaSuelos[static_listaSuelos.Count - 1].Body.EsPlataforma = true;
            static_listaSuelos[static_listaSuelos.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// Techos are plain cPlano3DPhy objects with a static box collider and the string
        /// "n1_techo". The body is flagged EsTecho instead of EsPlataforma. The size goes from
        /// (1000, 60) in the constructor to a Scale2D of (1000, 125), and the step is 10500.
        /// </summary>
        private void CrearNuevoTechoEstatico()
        {
            static_listaTechos.Add(new cPlano3DPhy(dBase, "n1_techo", cFondo.POSICIONATOMARPORCULO2D + new Vector2(10500 * (static_listaTechos.Count), -10500 * (static_listaTechos.Count)), new Vector2(1000f, 60f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaTechos[static_listaTechos.Count - 1].Scale2D = new Vector2(1000f, 125f);
            static_listaTechos[static_listaTechos.Count - 1].Body.EsTecho = true;
            static_listaTechos[static_listaTechos.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// Walls are tall rather than wide: they are built with (100, 500), rescaled to (125, 500)
        /// and flagged EsPared. The step is 15500.
        /// </summary>
        private void CrearNuevaParedEstatica()
        {
            static_listaParedes.Add(new cPlano3DPhy(dBase, "n1_pared", cFondo.POSICIONATOMARPORCULO2D + new Vector2(15500 * (static_listaParedes.Count), -15500 * (static_listaParedes.Count)), new Vector2(100f, 500f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaParedes[static_listaParedes.Count - 1].Scale2D = new Vector2(125f, 500f);
            static_listaParedes[static_listaParedes.Count - 1].Body.EsPared = true;
            static_listaParedes[static_listaParedes.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// For each cPlataformaEstatica size class, the width passed to the constructor equals the
        /// Scale2D width, while the height is 63 less. Here that is 62 against 125; below it is 187
        /// against 250, 437 against 500, 937 against 1000 and 1937 against 2000.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_250_125()
        {
            static_listaPlataformas_250_125.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_250_125", cFondo.POSICIONATOMARPORCULO2D + new Vector2(20500 * (static_listaPlataformas_250_125.Count), -20500 * (static_listaPlataformas_250_125.Count)), new Vector2(250f, 62f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_250_125[static_listaPlataformas_250_125.Count - 1].Scale2D = new Vector2(250f, 125f);
            static_listaPlataformas_250_125[static_listaPlataformas_250_125.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_250_125[static_listaPlataformas_250_125.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// The string "n1_plataforma_500_125" carries the same size suffix as its list, and the
        /// step is 25500.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_500_125()
        {
            static_listaPlataformas_500_125.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_500_125", cFondo.POSICIONATOMARPORCULO2D + new Vector2(25500 * (static_listaPlataformas_500_125.Count), -25500 * (static_listaPlataformas_500_125.Count)), new Vector2(500f, 62f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_500_125[static_listaPlataformas_500_125.Count - 1].Scale2D = new Vector2(500f, 125f);
            static_listaPlataformas_500_125[static_listaPlataformas_500_125.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_500_125[static_listaPlataformas_500_125.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// With a 30500 step, the third 500×250 platform is at base + (61000, −61000).
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_500_250()
        {
            static_listaPlataformas_500_250.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_500_250", cFondo.POSICIONATOMARPORCULO2D + new Vector2(30500 * (static_listaPlataformas_500_250.Count), -30500 * (static_listaPlataformas_500_250.Count)), new Vector2(500f, 187f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_500_250[static_listaPlataformas_500_250.Count - 1].Scale2D = new Vector2(500f, 250f);
            static_listaPlataformas_500_250[static_listaPlataformas_500_250.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_500_250[static_listaPlataformas_500_250.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// This builder constructs at (500, 437), scales to (500, 500), and steps by 35500.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_500_500()
        {
            static_listaPlataformas_500_500.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_500_500", cFondo.POSICIONATOMARPORCULO2D + new Vector2(35500 * (static_listaPlataformas_500_500.Count), -35500 * (static_listaPlataformas_500_500.Count)), new Vector2(500f, 437f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_500_500[static_listaPlataformas_500_500.Count - 1].Scale2D = new Vector2(500f, 500f);
            static_listaPlataformas_500_500[static_listaPlataformas_500_500.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_500_500[static_listaPlataformas_500_500.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// This builder constructs at (500, 937), scales to (500, 1000), and steps by 40500.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_500_1000()
        {
            static_listaPlataformas_500_1000.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_500_1000", cFondo.POSICIONATOMARPORCULO2D + new Vector2(40500 * (static_listaPlataformas_500_1000.Count), -40500 * (static_listaPlataformas_500_1000.Count)), new Vector2(500f, 937f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_500_1000[static_listaPlataformas_500_1000.Count - 1].Scale2D = new Vector2(500f, 1000f);
            static_listaPlataformas_500_1000[static_listaPlataformas_500_1000.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_500_1000[static_listaPlataformas_500_1000.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// This builder constructs at (1000, 437), scales to (1000, 500), and steps by 45500.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_1000_500()
        {
            static_listaPlataformas_1000_500.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_1000_500", cFondo.POSICIONATOMARPORCULO2D + new Vector2(45500 * (static_listaPlataformas_1000_500.Count), -45500 * (static_listaPlataformas_1000_500.Count)), new Vector2(1000f, 437f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_1000_500[static_listaPlataformas_1000_500.Count - 1].Scale2D = new Vector2(1000f, 500f);
            static_listaPlataformas_1000_500[static_listaPlataformas_1000_500.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_1000_500[static_listaPlataformas_1000_500.Count - 1].DisableAndDesactivateFisica2D();

        }
        /// <summary>
        /// The 1000_1000, 1000_2000 and 2000_500 lists all use a 50500 step, so their elements with
        /// the same index are placed on the same spot.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_1000_1000()
        {
            static_listaPlataformas_1000_1000.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_1000_1000", cFondo.POSICIONATOMARPORCULO2D + new Vector2(50500 * (static_listaPlataformas_1000_1000.Count), -50500 * (static_listaPlataformas_1000_1000.Count)), new Vector2(1000f, 937f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_1000_1000[static_listaPlataformas_1000_1000.Count - 1].Scale2D = new Vector2(1000f, 1000f);
            static_listaPlataformas_1000_1000[static_listaPlataformas_1000_1000.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_1000_1000[static_listaPlataformas_1000_1000.Count - 1].DisableAndDesactivateFisica2D();
        }
        /// <summary>
        /// This builder constructs at (1000, 1937) and scales to (1000, 2000), sharing the 50500
        /// step noted above.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_1000_2000()
        {
            static_listaPlataformas_1000_2000.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_1000_2000", cFondo.POSICIONATOMARPORCULO2D + new Vector2(50500 * (static_listaPlataformas_1000_2000.Count), -50500 * (static_listaPlataformas_1000_2000.Count)), new Vector2(1000f, 1937f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_1000_2000[static_listaPlataformas_1000_2000.Count - 1].Scale2D = new Vector2(1000f, 2000f);
            static_listaPlataformas_1000_2000[static_listaPlataformas_1000_2000.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_1000_2000[static_listaPlataformas_1000_2000.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// This builder constructs at (2000, 437), scales to (2000, 500), and also steps by 50500.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_2000_500()
        {
            static_listaPlataformas_2000_500.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_2000_500", cFondo.POSICIONATOMARPORCULO2D + new Vector2(50500 * (static_listaPlataformas_2000_500.Count), -50500 * (static_listaPlataformas_2000_500.Count)), new Vector2(2000f, 437f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_2000_500[static_listaPlataformas_2000_500.Count - 1].Scale2D = new Vector2(2000f, 500f);
            static_listaPlataformas_2000_500[static_listaPlataformas_2000_500.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_2000_500[static_listaPlataformas_2000_500.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// This is the widest and tallest pairing here: (2000, 937) scaled to (2000, 1000), with a
        /// 55500 step.
        /// </summary>
        private void CrearNuevaPlataformaAdaptada_2000_1000()
        {
            static_listaPlataformas_2000_1000.Add(new cPlataformaEstatica(dBaseExtendida, "n1_plataforma_2000_1000", cFondo.POSICIONATOMARPORCULO2D + new Vector2(55500 * (static_listaPlataformas_2000_1000.Count), -55500 * (static_listaPlataformas_2000_1000.Count)), new Vector2(2000f, 937f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformas_2000_1000[static_listaPlataformas_2000_1000.Count - 1].Scale2D = new Vector2(2000f, 1000f);
            static_listaPlataformas_2000_1000[static_listaPlataformas_2000_1000.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformas_2000_1000[static_listaPlataformas_2000_1000.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// Unlike the adapted platforms, this one gets the same (500, 500) for both the constructor
        /// size and Scale2D. It uses "plataformaTierra_500_500" and a 38000 step.
        /// </summary>
        private void CrearNuevaPlataformaTierra_500_500()
        {
            static_listaPlataformasTotales_500_500.Add(new cPlataformaEstatica(dBaseExtendida, "plataformaTierra_500_500", cFondo.POSICIONATOMARPORCULO2D + new Vector2(38000 * (static_listaPlataformasTotales_500_500.Count), -38000 * (static_listaPlataformasTotales_500_500.Count)), new Vector2(500f, 500f), cPhyBodyType.Static, cShapeType.BoxCollider));
            static_listaPlataformasTotales_500_500[static_listaPlataformasTotales_500_500.Count - 1].Scale2D = new Vector2(500f, 500f);
            static_listaPlataformasTotales_500_500[static_listaPlataformasTotales_500_500.Count - 1].Body.EsPlataforma = true;
            static_listaPlataformasTotales_500_500[static_listaPlataformasTotales_500_500.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// Square movable blocks are flagged EsPlataforma and then disabled like the static
        /// platforms, but no Scale2D is set on them. The step is 65500.
        /// </summary>
        private void CrearNuevoElementoBloqueMovilCuadrado()
        {
            static_listaBloquesMovilesCuadrados.Add(new cBloqueMovilCuadrado(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(65500 * (static_listaBloquesMovilesCuadrados.Count), -65500 * (static_listaBloquesMovilesCuadrados.Count))));
            static_listaBloquesMovilesCuadrados[static_listaBloquesMovilesCuadrados.Count - 1].Body.EsPlataforma = true;
            static_listaBloquesMovilesCuadrados[static_listaBloquesMovilesCuadrados.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// Yunques get the same EsPlataforma-then-disable sequence as the blocks, with a 75500
        /// step.
        /// </summary>
        private void CrearNuevoYunque()
        {
            static_listaYunques.Add(new cYunque(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(75500 * (static_listaYunques.Count), -75500 * (static_listaYunques.Count))));
            static_listaYunques[static_listaYunques.Count - 1].Body.EsPlataforma = true;
            static_listaYunques[static_listaYunques.Count - 1].DisableAndDesactivateFisica2D();
        }

        /// <summary>
        /// God rays get no physics setup. With the largest step, 85500, the second god ray is
        /// already at base + (85500, −85500).
        /// </summary>
        private void CrearNuevoGodRay()
        {
            static_listaGodRays.Add(new cGodRay(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D + new Vector2(85500 * (static_listaGodRays.Count), -85500 * (static_listaGodRays.Count))));
        }
    }
}

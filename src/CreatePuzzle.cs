/*
 * Builds the puzzle board at start. The rectangle between leftTop and rightBottom is split into a
 * noOfRows by noOfColumns grid, and one piece is spawned per cell from the prefab. Each piece gets
 * a mesh chosen by its border position and parity, plus the matching slice of the image. Each
 * piece is stored in GameManager.instance.allPieces at index row * columns + column, the same
 * index its save entry uses. When the save data is marked reset, pieces start in their cells and
 * are scattered shortly after; otherwise saved positions, scales and turns are restored and saved
 * placed pieces are placed again.
 */
using UnityEngine;

public class CreatePuzzle : MonoBehaviour
{
    public static CreatePuzzle instance = null;

    public GameObject puzzlePiecePrefab;
    /// <summary>
    /// Static, so it must be set before the board is built; when false, pieces spawn unturned and
    /// PuzzlePiece.rotate does nothing.
    /// </summary>
    public static bool rotatePieces;

    public string sortingLayerName = "PuzzlePieces";
    /// <summary>
    /// Meshes chosen by GetMeshFilter: four corners, two alternating variants per border, and two
    /// interior variants laid out in a checkerboard.
    /// </summary>
    public Mesh TL, T1, T2, TR, L1, L2, C1, C2, BL, B1, B2, BR, R1, R2;


    float skinWidth = 0.01f; // each piece is separated from the other by this amount

    int noOfRows = 2, noOfColumns = 2;
    public Transform leftTop, rightBottom;
    /// <summary>
    /// Size of a piece mesh at scale 1; dividing a cell's size by these gives the scale that makes
    /// a piece fill its cell.
    /// </summary>
    public float actualPieceHeight, actualPieceWidth;

    Texture image;
    float pieceWidth, pieceHeight;
    /// <summary>
    /// A Vector2, so the z of -1 added when computing it is dropped; CreatePiece supplies its own
    /// z.
    /// </summary>
    Vector2 firstPiecePosition;

    public Transform frame;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        CreatePuzzleBoard(GameManager.instance.image, GameManager.currentPuzzleData);
    }

    internal void CreatePuzzleBoard(Texture _image, PuzzleSaveData data)
    {
        GameManager.instance.finished = false;
        // True when the data is not marked reset, that is, when a saved game is resumed rather
        // than a fresh one started.
        bool createNewPuzzle = !data.reset;
        noOfRows = GameManager.noOfRows;
        noOfColumns = GameManager.noOfColumns;
        image = _image;

        // Board size in world units; leftTop must lie above and left of rightBottom for both sizes
        // to be positive.
        float boardHeight =  leftTop.position.y - rightBottom.position.y;
        float boardWidth =  rightBottom.position.x - leftTop.position.x;
        pieceHeight = boardHeight / noOfRows;
        pieceWidth = boardWidth / noOfColumns;
        firstPiecePosition = leftTop.position + new Vector3(pieceWidth * 0.5f, -pieceHeight * 0.5f, -1);

        // From here the two fields hold scale factors. Example: a board 4 units wide with 5
        // columns gives cells 0.8 wide; with actualPieceWidth 0.4, pieceWidth becomes a scale of
        // 2.
        pieceHeight = pieceHeight / actualPieceHeight;
        pieceWidth = pieceWidth / actualPieceWidth;

        // count runs row by row, so cell (i, j) gets index i * noOfColumns + j, matching allPieces
        // and the save list.
        int count = 0;
        for (int i = 0; i < noOfRows; ++i)
        {
            for (int j = 0; j < noOfColumns; ++j)
            {
                CreatePiece(i, j, count, data);
                count++;
            }
        }
        // Runs only after every piece exists, because Place ends in GameManager.CheckForComplete,
        // which reads every entry of allPieces.
        if (createNewPuzzle)
        {
            for (int i = 0; i < data.pieces.Count; ++i)
            {
                if (data.pieces[i].isPlaced)
                {
                    GameManager.instance.allPieces[i].Place();
                }
            }
        }

        if (!createNewPuzzle)
        {
            // Fresh puzzles are built solved and only scattered 0.8 seconds later.
            GameManager.instance.Invoke("ScatterPieces", 0.8f);
        }
    }

    void CreatePiece(int rowNo, int columnNo, int count, PuzzleSaveData pData)
    {
        // The solved spot: pieceWidth * actualPieceWidth turns the scale back into a cell width,
        // so column 2 with 0.8-wide cells lies 1.6 right of the first centre; z rises 0.005 per
        // piece.
        Vector3 tempPosition = (Vector3)firstPiecePosition + new Vector3(columnNo * pieceWidth * actualPieceWidth, -rowNo * pieceHeight * actualPieceHeight, -1 + count * 0.005f);
        Vector3 createPosition = tempPosition;
        // No saved entry is read on a reset, so every piece then spawns at its solved spot.
        PieceSaveData pieceData = pData.reset ? null : pData.pieces[rowNo * GameManager.noOfColumns + columnNo];
        if (pieceData != null)
        {
            createPosition = new Vector3(pieceData.x, pieceData.y, pieceData.z);
        }
        GameObject temp = Instantiate(puzzlePiecePrefab, createPosition, Quaternion.identity);
        // Fills the cell here; the scale is halved further down, and PuzzlePiece.OnMouseDown
        // restores this full size while a piece is held.
        temp.transform.localScale = new Vector3(pieceWidth, pieceHeight, 1);
        temp.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        
        temp.name = "Piece " + columnNo + rowNo;
        Mesh mesh = GetMeshFilter(rowNo, columnNo);
        temp.GetComponent<MeshFilter>().mesh = mesh;

        temp.GetComponent<MeshRenderer>().material.mainTexture = image;
        temp.GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName;
        // sortingOrder equal to count draws later pieces over earlier ones.
        temp.GetComponent<MeshRenderer>().sortingOrder = count;
        
        // The prefab needs a child named Shadow; it gets the same mesh and sorting so it matches
        // the piece.
        Transform shadowTransform = temp.transform.Find("Shadow");
        shadowTransform.GetComponent<MeshFilter>().mesh = mesh;
        shadowTransform.GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName;
        shadowTransform.GetComponent<MeshRenderer>().sortingOrder = count;

        // Each later piece sits skinWidth further back, so pieces that overlap never share the
        // same depth. A restored piece's saved z already has it.
        if (pieceData == null) temp.transform.position -= count * skinWidth * Vector3.forward; // change the z order so the pieces can be visible separately 
        temp.transform.localScale = temp.transform.localScale * 0.5f;

        temp.GetComponent<PuzzlePiece>().center = frame;
        temp.GetComponent<PuzzlePiece>().leftTop = leftTop;
        temp.GetComponent<PuzzlePiece>().rightBottom = rightBottom;
        temp.GetComponent<PuzzlePiece>().width = pieceWidth;
        temp.GetComponent<PuzzlePiece>().height = pieceHeight;
        // Stored as a Vector2, so only x and y count when PuzzlePiece measures its distance to it.
        temp.GetComponent<PuzzlePiece>().finalPosition = tempPosition;
        GameManager.instance.allPieces[count] = temp.GetComponent<PuzzlePiece>();

        // Parented before the saved scale is applied, because that scale was saved as localScale
        // under this same parent.
        temp.transform.parent = transform;
        if(pieceData != null) temp.transform.localScale = new Vector3(pieceData.sx, pieceData.sy, pieceData.sz);
        // Flagged before any piece is placed, because each Place saves every piece's flag over the
        // save data that the restore loop reads.
        if (pieceData != null) temp.GetComponent<PuzzlePiece>().isPlaced = pieceData.isPlaced;
        if (rotatePieces)
        {
            // The saved r is a count of quarter turns, so replaying that many immediate turns
            // rebuilds both the angle and rotateDegree. New pieces get 0 to 3 turns, since the int
            // Range excludes its upper bound.
            int rot = 0;
            if (pieceData != null)
            {
                rot = pieceData.r;
            }
            else
            {
                rot = Random.Range(0, 4);
            }
            for (int i = 0; i < rot; ++i)
            {
                GameManager.instance.allPieces[count].rotateImmediate();
            }
        }

        // Any piece in the outer rows or columns is an edge piece, which ShowEdges keeps visible.
        if (rowNo == 0 || rowNo == noOfRows - 1 || columnNo == 0 || columnNo == noOfColumns - 1)
        {
            temp.GetComponent<PuzzlePiece>().isEdgePiece = true;
        }
        

        // finally set the image on it
        Vector2 texScale = new Vector2(1.0f / noOfColumns, 1.0f / noOfRows);
        // Shows one cell of the image. The scale is 1/columns by 1/rows, and the row is counted
        // from the bottom because texture v grows upward. Example with 3 rows: row 0 gets v 2/3,
        // row 2 gets v 0.
        float uStart = columnNo * (1.0f / noOfColumns);
        float vStart = (noOfRows - rowNo - 1) * (1.0f / noOfRows);
        Vector2 texOffset = new Vector2(uStart, vStart);
        temp.GetComponent<Renderer>().material.SetTextureScale("_MainTex", texScale);
        temp.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", texOffset);


        
    }

    /// <summary>
    /// Checks corners first, then borders, whose variants alternate with column or row parity, then
    /// the interior. There, row and column parity form a checkerboard so neighbouring interior
    /// pieces get different meshes; example: (1, 1) gets C1 and (1, 2) gets C2.
    /// </summary>
    Mesh GetMeshFilter(int rowNo, int columnNo)
    {
        if (rowNo == 0 && columnNo == 0)
        {
            return TL;
        }
        if (rowNo == noOfRows - 1 && columnNo == 0)
        {
            return BL;

        }
        if (rowNo == noOfRows - 1 && columnNo == noOfColumns - 1)
        {
            return BR;
        }
        if (rowNo == 0 && columnNo == noOfColumns - 1)
        {
            return TR;
        }
        if (rowNo == 0)
        {
            if (columnNo % 2 == 0)
                return T2;
            else
                return T1;
        }
        if (rowNo == noOfRows - 1)
        {
            // The bottom border flips the top's pattern: even columns get B1 where the top row
            // uses T2.
            if (columnNo % 2 == 0)
                return B1;
            else
                return B2;
        }
        if (columnNo == 0)
        {
            if (rowNo % 2 == 0)
                return L2;
            else
                return L1;
        }
        if (columnNo == noOfColumns - 1)
        {
            if (rowNo % 2 == 0)
                return R2;
            else
                return R1;
        }
        if (rowNo % 2 == 0)
        {
            if (columnNo % 2 == 0)
                return C1;
            else
                return C2;
        }
        if (rowNo % 2 == 1)
        {
            if (columnNo % 2 == 0)
                return C2;
            else
                return C1;
        }

        return TL;
    }
}

/*
 * Finds a maximum-weight assignment in a square matrix of integer weights and returns, for each
 * row, the column it is matched to. Row potentials c and column potentials e keep c[i] + e[j] >=
 * a[i, j] for every cell. Each outer pass takes the first unmatched row and searches depth-first
 * over tight cells for a free column. If it finds one it flips that path; otherwise it shifts the
 * potentials and retries.
 */
using System;

namespace Hungary
{
    internal class HungarianAlghorithm
    {
        public static Int32[] KuhnMunkres(Int32[,] a)
        {
            // Количество строк и столбцов этой прямоугольной матрицы
            Int32 n = a.GetLength(0);

            if (n == 0)
                return new Int32[0];

            // Row potentials start at each row's maximum, so every cell meets c[i] + e[j] >= a[i,
            // j] while e is zero.
            Int32[] c = new Int32[n];

            Int32[] e = new Int32[n];

            // Назначение на данный момент, описанное через отображение "рабочий->задача" 
            Int32[] f = new Int32[n]; 

            // Временные массивы, используемые для поиска дополняющих цепочек
            Int32[] p = new Int32[n];
            // Per row, the column it was reached through in the current search (the start row
            // points to itself); -1 means unvisited.
            Int32[] r = new Int32[n];
            // Per column, the row it was reached from; -1 means unvisited.
            Int32[] s = new Int32[n];
            Int32[] t = new Int32[n];

            for (Int32 i = 0; i < n; ++i)
            {
                c[i] = a[i, 0];
                for (Int32 j = 0; j < n; ++j)
                    if (a[i, j] > c[i])
                        c[i] = a[i, j];
                e[i] = 0;
                f[i] = p[i] = -1;
            }

            // Этап 3: инициализируем массивы перевёрнутой нумерации
            Int32 b = 0;
            // b counts matched rows and grows only after an augmentation, so after a potential
            // shift the same first unmatched row is searched again.
            for (; b < n;)
            {
                Int32 worker = 0;
                while (f[worker] != -1) ++worker;
                for (Int32 k = 0; k < n; ++k)
                {
                    r[k] = -1;
                    s[k] = -1;
                }
                r[worker] = worker;
                Int32 pathColumn = -1;
                t[0] = worker;
                Int32 stackSize = 1;
                while (stackSize > 0)
                {
                    Int32 k = t[--stackSize];
                    for (Int32 l = 0; l < n; ++l)
                    {
                        // Only tight cells, where the potential sum equals the weight, may be
                        // followed.
                        if ((c[k] + e[l] == a[k, l]) && (s[l] == -1))
                        {
                            if (p[l] == -1)
                            {
                                pathColumn = l;
                                s[pathColumn] = k;
                                stackSize = 0;
                                break;
                            }
                            s[l] = k;
                            // Records the column through which the matched row p[l] was reached,
                            // so the augmentation can step back from it.
                            r[p[l]] = l;
                            t[stackSize++] = p[l];
                        }
                    }
                }

                // Этап 4: определяем, есть ли улучшающая цепочка дополнения.
                // Если существует, переворачиваем её.
                if (pathColumn != -1)
                {
                    // Walks back from the free column: assigns it to the row that reached it, then
                    // moves through r to that row's previous column until the start row is
                    // reassigned.
                    while (true)
                    {
                        Int32 j = s[pathColumn];
                        f[j] = pathColumn;
                        p[pathColumn] = j;
                        if (j == worker)
                            break;
                        pathColumn = r[j];
                    }
                    b++;
                    continue;
                }

                // No path was found, so delta is the smallest slack between a reached row and an
                // unreached column. For a = {{1,2},{3,4}}, after row 0 takes column 1, row 1's
                // search reaches both rows but only column 1, giving delta 1.
                Int32 delta = Int32.MaxValue;
                for (Int32 j = 0; j < n; ++j)
                {
                    if (r[j] == -1)
                        continue;
                    for (Int32 i = 0; i < n; ++i)
                    {
                        if (s[i] != -1)
                            continue;
                        Int32 diff = c[j] + e[i] - a[j, i];
                        if (diff < delta)
                            delta = diff;
                    }
                }

                // Lowering reached rows and raising reached columns by the same delta keeps the
                // tree's cells tight and makes at least one new cell tight.
                for (Int32 k = 0; k < n; ++k)
                {
                    if (r[k] != -1)
                        c[k] -= delta;
                    if (s[k] != -1)
                        e[k] += delta;
                }
            }

            // Проверяем выполнение оптимальных условий
            Boolean ok = true;
            for (Int32 i = 0; i < n; ++i)
            {
                for (Int32 j = 0; j < n; ++j)
                {
                    ok &= c[i] + e[j] >= a[i, j];
                    if (f[i] == j)
                        ok &= c[i] + e[j] == a[i, j];
                    if (!ok)
                        throw new System.Exception("*** Internal error: optimality conditions are not satisfied ***\n" +
                                                   "Most probably an overflow occurred");
                }
            }

            return f;
        }
    }
}
